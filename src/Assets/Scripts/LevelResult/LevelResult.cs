/*
 * Fills the end-of-day result screen once when it starts, and offers the buttons that follow it.
 * Start checks the goal, plays the win or lose sound and logs analytics. On success it advances
 * GameData.Level, records the best money for that level and may spawn the reward object. On
 * failure it turns Next into a retry button and shows a hint. It then writes the goal line and day
 * statistics, saves GameData and shows the banner.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelResult : MonoBehaviour {

    //ICONS FOR CHECK GOAL
    public Sprite[] iconSprites;

    //RETRY BUTTON IF LEVEL FAILED
    public Sprite retryButtonSprite;

    //HINT IF LEVEL FAILED
    private Image hintImage;
    private Text hintText;

    //FOR PRESENT IN ADVANCED GAMES
    public GameObject reward;

    //OWN VARIABLES
    private bool goal;
    private bool interstitialDisplayed;
    private bool readyForAd;

    // Update is called once per frame
    void Update () {
    }

    // Use this for initialization
    void Start() {

        AdvertisementManager.DisplayUnityAd();
        goal = GameData.CheckGoal();
        PlaySounds.Instance.LevelCompletedMusic(goal);
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventPostScore, FirebaseAnalytics.ParameterScore, GameManager.Instance.sales);

        Text result_day = GameObject.Find("Result_day").GetComponent<Text>();
        result_day.text = LanguageManager.GetValue("day") + " " + GameData.Level;


        if (goal)
        {

            // ANALYTICS
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelUp,
                new Parameter(FirebaseAnalytics.ParameterLevel, GameData.Level),
                new Parameter("sales",GameManager.Instance.sales),
                new Parameter("angry", GameManager.Instance.angryCustomers),
                new Parameter("money", GameManager.Instance.money)
                );

            // Level is advanced before scores and rewards are checked, so both are looked up under
            // the new level number.
            GameData.Level++;

            // Without a slot for the new level the money is appended, e.g. Level 4 with four
            // stored scores lands at index 4; an existing slot is only raised, never lowered.
            if (GameData.Level >= GameData.LevelScores.Count)
            {
                GameData.LevelScores.Add(GameManager.Instance.money);
            }
            else
            {
                if (GameData.LevelScores[GameData.Level] < GameManager.Instance.money)
                {
                    GameData.LevelScores[GameData.Level] = GameManager.Instance.money;
                }
            }

            //PRESENT PART
            if (GameData.RewardLevel < GameData.RewardLevels.Count)
            {
                // RewardLevel indexes the next entry of RewardLevels: with RewardLevels {5, 10}
                // and RewardLevel 0, reaching Level 5 spawns the reward. Once RewardLevel passes
                // the list end no reward is checked.
                if (GameData.Level == GameData.RewardLevels[GameData.RewardLevel])
                {
                    Instantiate(reward);
                    // readyForAd is set only after this five-second delay here; on every other
                    // path it is set at once.
                    Invoke("ReadyForAd", 5f);
                }
                else
                {
                    this.readyForAd = true;
                }
            }
            else
            {
                this.readyForAd = true;
            }

        }
        else
        {
            FirebaseAnalytics.LogEvent("level_fail",
               new Parameter(FirebaseAnalytics.ParameterLevel, GameData.Level),
               new Parameter("sales", GameManager.Instance.sales),
               new Parameter("angry", GameManager.Instance.angryCustomers),
               new Parameter("money", GameManager.Instance.money)
               );

            // On failure Level is not advanced, so the same day number stays in GameData; the Next
            // button gets the retry sprite and RetryLevel is set.
            Image nextButton = GameObject.Find("Next").GetComponent<Image>();
            nextButton.sprite = retryButtonSprite;
            GameData.RetryLevel = true;

            DisplayHint();

            this.readyForAd = true;
        }


        //TEXT
        Text resultText = GameObject.Find("Result").GetComponent<Text>();
        resultText.text = goal ? LanguageManager.GetValue("result_completed") : LanguageManager.GetValue("result_failed");


        //GOAL
        Text goalText = GameObject.Find("GoalDescriptionText").GetComponent<Text>();
        Image goalIcon = GameObject.Find("GoalIcon").GetComponent<Image>();

        // Icons 0 to 3 follow the order money, sales, angry customers, dresses, so iconSprites
        // must be filled that way. A met goal shows the achieved value, a missed one the target
        // GoalAmount.
        switch (GameData.Goal)
        {
            case GameData.LevelGoalTypes.totalMoney:
                goalIcon.sprite = iconSprites[0];
                goalText.text = goal ? LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_dollar_positive"), GameManager.Instance.money.ToString()) : LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_dollar_negative"), GameData.GoalAmount.ToString());
                break;

            case GameData.LevelGoalTypes.totalSales:
                goalIcon.sprite = iconSprites[1];
                goalText.text = goal ? LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_sales_positive"), GameManager.Instance.sales.ToString()) : LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_sales_negative"), GameData.GoalAmount.ToString());
                break;

            case GameData.LevelGoalTypes.angryCustomers:

                goalIcon.sprite = iconSprites[2];
                // With no angry customers the zero text is used whether or not the goal was met;
                // otherwise the count appears in both the met and missed texts.
                if (GameManager.Instance.angryCustomers == 0)
                {
                    goalText.text = LanguageManager.GetValue("result_goal_angry_positive_zero");
                }
                else
                {
                    goalText.text = goal ? LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_angry_positive"), GameManager.Instance.angryCustomers.ToString()) : LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_angry_negative"), GameManager.Instance.angryCustomers.ToString());
                }
                break;

            case GameData.LevelGoalTypes.sellSpecificDresses:
                goalIcon.sprite = iconSprites[3];
                goalText.text = goal ? LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_dress_positive"), GameManager.Instance.goalDressesSold.ToString()) : LanguageManager.ReplaceValue(LanguageManager.GetValue("result_goal_dress_negative"), GameData.GoalAmount.ToString());
                break;

        }


        Text dollarEarned = GameObject.Find("DollarEarned_text").GetComponent<Text>();
        dollarEarned.text = GameManager.Instance.money.ToString();

        Text customers = GameObject.Find("CustomersServed_text").GetComponent<Text>();
        // Shown as sales over total customers, e.g. 7/10.
        customers.text = GameManager.Instance.sales + "/" + GameManager.Instance.totalCustomers;

        Text angryCustomers = GameObject.Find("AngryCustomers_text").GetComponent<Text>();
        angryCustomers.text = GameManager.Instance.angryCustomers.ToString();

        Text bank = GameObject.Find("Bank_text").GetComponent<Text>();
        // Shows the stored GameData.Money, not the day's earnings shown above.
        bank.text = GameData.Money.ToString();

        // Saving comes after Level and LevelScores change, so the advanced level persists.
        GameData.SaveData();
        AdvertisementManager.ChangeBannerVisibility(true);


    }

    void ReadyForAd()
    {
        this.readyForAd = true;
    }


    /// <summary>
    /// Sets the Hint image to white at alpha 100 of 255 so it shows semi-transparent, then picks a
    /// hint by goal type; dress goals and any other type use the advanced hint.
    /// </summary>
    void DisplayHint()
    {
        hintImage = GameObject.Find("Hint").GetComponent<Image>();
        hintImage.GetComponent<Image>().color = new Color32(255, 255, 255, 100);

        hintText = GameObject.Find("HintText").GetComponent<Text>();

        switch (GameData.Goal)
        {
            case GameData.LevelGoalTypes.totalSales:
                hintText.text = LanguageManager.GetValue("result_failed_hint_sales");
                break;

            case GameData.LevelGoalTypes.totalMoney:
                hintText.text = LanguageManager.GetValue("result_failed_hint_money");
                break;

            case GameData.LevelGoalTypes.angryCustomers:
                hintText.text = LanguageManager.GetValue("result_failed_hint_chairs");
                break;

            default:
                hintText.text = LanguageManager.GetValue("result_failed_hint_advanced");
                break;
        }
    }


    /// <summary>
    /// Starts the next run through GameManager and hides the banner that Start showed.
    /// </summary>
    public void Next()
    {

        GameManager.Instance.InitGame();

        AdvertisementManager.ChangeBannerVisibility(false);
    }

    public void Shop()
    {

        SceneManager.LoadScene("Shop");

    }

    /// <summary>
    /// Loader's Awake only instantiates managers whose Instance is null, so clearing them lets
    /// fresh ones be created when a game scene loads again. LoadScene takes effect on a later
    /// frame, so GameActive is still set.
    /// </summary>
    public void Menu()
    {
        AdvertisementManager.ChangeBannerVisibility(false);
        GameManager.Instance = null;
        BoardManager.Instance = null;
        UiBar.Instance = null;

        SceneManager.LoadScene("Menu");

        GameData.GameActive = false;
    }

}
