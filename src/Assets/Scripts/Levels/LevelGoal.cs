/*
 * Shows the day's goal when the goal panel starts: it localizes the title, then picks the icon and
 * description from GameData.Goal and GameData.GoalAmount.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelGoal : MonoBehaviour {


    /// <summary>
    /// Indexed 0 to 3 as money, sales, angry customers and dresses, matching the switch cases
    /// below.
    /// </summary>
    public Sprite[] iconSprites;
    private Text goalDescription;
    private Image goalImage;


    // Start is called before the first frame update
    void Start() {

        goalDescription = GameObject.Find("Goal_desription").GetComponent<Text>();
        goalImage = GameObject.Find("Goal_image").GetComponent<Image>();
        Text title = GameObject.Find("Goal_title").GetComponent<Text>();

        title.text = LanguageManager.GetValue("daily_goal_title");

        // Each description passes a localized template and the goal amount to ReplaceValue; a goal
        // type with no case leaves the icon and text untouched.
        switch (GameData.Goal)
        {
            case GameData.LevelGoalTypes.totalMoney:
                goalImage.sprite = iconSprites[0];
                goalDescription.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("daily_goal_type_money"), GameData.GoalAmount.ToString());
                break;

            case GameData.LevelGoalTypes.totalSales:
                goalImage.sprite = iconSprites[1];
                goalDescription.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("daily_goal_type_sales"), GameData.GoalAmount.ToString());
                break;

            case GameData.LevelGoalTypes.angryCustomers:
                goalImage.sprite = iconSprites[2];
                // An angry-customer limit of 0 uses a separate text without a number.
                if (GameData.GoalAmount == 0)
                {
                    goalDescription.text = LanguageManager.GetValue("daily_goal_type_angry_zero");
                }
                else
                {
                    goalDescription.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("daily_goal_type_angry"), GameData.GoalAmount.ToString());
                }
                break;

            case GameData.LevelGoalTypes.sellSpecificDresses:
                goalImage.sprite = iconSprites[3];
                goalDescription.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("daily_goal_type_dress"), GameData.GoalAmount.ToString());
                break;


        }


    }


}
