using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Keeps the in-game top bar up to date: the day, the goal amount and icon, the current progress
/// toward the goal, and a timer bar. Awake finds the texts and records the timer's full width.
/// UpdateTimer and UpdateText read the live values from GameManager.Instance, so GameManager must
/// exist before they are called.
/// </summary>
public class UiBar : MonoBehaviour { 
	/// <summary>
	/// The first UiBar to wake becomes Instance. Later ones keep initializing themselves but do not
	/// replace it.
	/// </summary>
	public static UiBar Instance =null;
	public Sprite[] iconSprites;
	private Text level;
	private Text money;
	private Text goal;
	private Image goalIcon;
	private Image timeImage;
	private Text shopClosed;
	private float timerBase;
	/// <summary>
	/// The timer image's width at startup, taken as the full length of the bar.
	/// </summary>
	private float timerWidth;
	private RectTransform timeRectTransform;

	void Awake() {
		if (Instance == null){
			Instance = this;
		}
		level = GameObject.Find ("Day_text").GetComponent<Text> ();
		money = GameObject.Find ("Sales_current_text").GetComponent<Text> ();
		goal = GameObject.Find ("Sales_goal_text").GetComponent<Text> ();
		goalIcon = GameObject.Find ("Sales_icon").GetComponent<Image> ();
		timeImage = GameObject.Find ("Timer").GetComponent<Image> ();	

		RectTransform aRT = (RectTransform) timeImage.transform;
		timerWidth = aRT.rect.width;
		timeRectTransform = timeImage.transform as RectTransform;
		shopClosed = GameObject.Find ("Time_closed").GetComponent<Text> ();

		SetupUiBar();
		SetText();
	}

	public void SetupUiBar() {
		shopClosed.text = " ";
		goal.text = GameData.GoalAmount.ToString();
		level.text = GameData.Level.ToString();
		// The goal type picks the icon: totalMoney 0, sellSpecificDresses 1, angryCustomers 2,
		// totalSales 3. iconSprites therefore needs at least four entries.
		switch(GameData.Goal) {
			case GameData.LevelGoalTypes.totalMoney :
				goalIcon.sprite = iconSprites[0];
				break;
			case GameData.LevelGoalTypes.totalSales :
				goalIcon.sprite = iconSprites[3];
				break;
			case GameData.LevelGoalTypes.sellSpecificDresses :
				goalIcon.sprite = iconSprites[1];
				break;
			case GameData.LevelGoalTypes.angryCustomers :
				goalIcon.sprite = iconSprites[2];
				break;
			default :
				goalIcon.sprite = iconSprites[0];
				break;
		}
		UpdateText();
	}

	public void UpdateTimer() {
		if (GameManager.Instance.levelTimer > 1) {
			// The bar width grows as levelTimer falls. For example, width 300 and duration 60 give
			// 5 per unit, so levelTimer 45 sets the width to (60-45)*5 = 75.
			timerBase = timerWidth / GameManager.Instance.levelDuration;
			float aux = (GameManager.Instance.levelDuration - GameManager.Instance.levelTimer)*timerBase;
			timeRectTransform.sizeDelta=new Vector2(aux, timeRectTransform.sizeDelta.y);
			// Once the shop is closed, the closed label is shown. The interstitial ad is preloaded
			// only once, because the preloading flag is set right after the call.
			if(!GameManager.Instance.shopOpen) {
				shopClosed.text = LanguageManager.GetValue ("closed");
				if(!AdvertisementManager.preloading) {
					AdvertisementManager.PreloadInterstitial();
					AdvertisementManager.preloading = true;
				}
			}
		}
	}	

    public void UpdateText() {
        if (GameManager.Instance != null) {
			// Shows the counter that matches the goal type. A goal type with no case leaves the
			// text unchanged.
			switch(GameData.Goal) {
				case GameData.LevelGoalTypes.totalMoney :
					money.text = GameManager.Instance.money.ToString();
					break;
				case GameData.LevelGoalTypes.totalSales :
					money.text = GameManager.Instance.sales.ToString();
					break;
				case GameData.LevelGoalTypes.sellSpecificDresses :
					money.text = GameManager.Instance.goalDressesSold.ToString();
					break;
				case GameData.LevelGoalTypes.angryCustomers :
					money.text = GameManager.Instance.angryCustomers.ToString();
					break;
			}
		}
    }

	private void SetText() {
		Text title1 = GameObject.Find ("Day_title").GetComponent<Text> ();
		title1.text = LanguageManager.GetValue ("day");
		Text title2 = GameObject.Find ("Sales_title").GetComponent<Text> ();
		title2.text = LanguageManager.GetValue ("daily_goal_title");
		Text title3 = GameObject.Find ("Time_title").GetComponent<Text> ();
		title3.text = LanguageManager.GetValue ("time");
	}

	public void Pause() {
		GameManager.Instance.EnablePause();
	}
}
