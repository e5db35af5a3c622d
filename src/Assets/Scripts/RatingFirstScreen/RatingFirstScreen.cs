/*
 * Star-rating popup: Start finds five star buttons in order. The first StarClicked disables them
 * all, fills the chosen number of stars and closes the popup two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RatingFirstScreen : MonoBehaviour {

    public Sprite filledStar;

    private Text title;

    private List<Button> allButtons = new List<Button>();

    private Button star1;
    private Button star2;
    private Button star3;
    private Button star4;
    private Button star5;

    private bool madeChoice;

    // Use this for initialization
    void Start () {

        title = GameObject.Find("TitleText").GetComponent<Text>();
        title.text = LanguageManager.GetValue("settings");

        star1 = GameObject.Find("star1").GetComponent<Button>();
        star2 = GameObject.Find("star2").GetComponent<Button>();
        star3 = GameObject.Find("star3").GetComponent<Button>();
        star4 = GameObject.Find("star4").GetComponent<Button>();
        star5 = GameObject.Find("star5").GetComponent<Button>();

        allButtons.Add(star1);
        allButtons.Add(star2);
        allButtons.Add(star3);
        allButtons.Add(star4);
        allButtons.Add(star5);
    }

    /// <summary>
    /// starNumber counts from 1: with 3, buttons 0 to 2 get the filled sprite. madeChoice makes any
    /// later click return at once.
    /// </summary>
    public void StarClicked(int starNumber)
    {
        if (madeChoice)
        {
            return;
        }

        this.madeChoice = true;

        for (int i = 0; i < allButtons.Count; i++)
        {
            allButtons[i].interactable = false;
            if (starNumber > i)
            {
                allButtons[i].image.overrideSprite = filledStar;
  
            }
        }

        //IF FOUR OR FIVE STARS -> ask review
        if (starNumber > 3)
        {
            
            // AskReview only calls ClosePopup, so both branches destroy the popup after two
            // seconds.
            Invoke("AskReview", 2f);
            
        }
        else
        {
            
            Invoke("ClosePopup", 2f);
        }


    }

    void AskReview()
    {
        ClosePopup();
    }

    void ClosePopup()
    {
        Destroy(this.gameObject);
    }

}
