/*
 * Reward popup that on Awake schedules its own close after five seconds and shows the dress for
 * the current reward step. It grants one more buy-object slot up to MaxBuyObjects, advances
 * RewardLevel and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardScreen : MonoBehaviour {

    public List<Sprite> dressSprites;

    void Awake()
    {
        Invoke("CloseScreen", 5f);

        Text title = GameObject.Find("TitleText").GetComponent<Text>();
        title.text = LanguageManager.GetValue("rewardTitle");

        Text description = GameObject.Find("BonusInformationText").GetComponent<Text>();
        description.text = LanguageManager.GetValue("rewardDescription");

        if (GameData.RewardLevel < dressSprites.Count)
        {
            Image dress = GameObject.Find("DressImage").GetComponent<Image>();

            // Picked before RewardLevel is incremented below, so step 0 shows dressSprites[0].
            dress.sprite = dressSprites[GameData.RewardLevel];
        }

        //Storage for new object available
        if (GameData.BuyObjects < GameData.MaxBuyObjects)
        {
            GameData.BuyObjects++;
        }

        GameData.RewardLevel++;

        GameData.SaveData();
    }

    void CloseScreen()
    {
        Destroy(this.gameObject);
        Destroy(this);
    }


}
