/*
 * Drives the main menu. Awake loads the saved data on first entry, localizes the labels and shows
 * the level and money, and the public methods serve as button handlers. StartGame marks a game
 * active and loads Main asynchronously behind a loading screen that shows the progress. Market
 * opens the Shop scene, where that active flag decides where the shop's close button returns to.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;
using Firebase.Analytics;

public class UIManager : MonoBehaviour { 
	public GameObject settingsScreen;
	private GameObject settings;
	public GameObject ratingFirstScreen;
	private GameObject ratingFirst;
	public GameObject loadingScreen;
	private GameObject loading;
	private LoadingScreen loadingScript;
	private Text percentage;

	void Awake() {
		//Inicialitzar les dades
		if(!GameData.initiated) {
			// Loading and enabling analytics happen only while GameData.initiated is false.
			GameData.LoadData();
			FirebaseAnalytics.SetAnalyticsCollectionEnabled (true);
		}
		Button buttonGoogle = GameObject.Find("Google").GetComponent<Button>();
		// An alpha of 0 makes the button images fully transparent.
		buttonGoogle.image.color = new Color(255, 0 , 0, 0);
		Button buttonApple = GameObject.Find("Apple").GetComponent<Button>();
		buttonApple.image.color = new Color(255, 0 , 0, 0);
		LanguageManager.SetLanguage();
		// The float cast avoids integer division, so 1920 by 1080 gives about 1.78 rather than 1.
		GameData.AspectRatio = (float)Screen.width / Screen.height;
		Text level = GameObject.Find ("Day_text").GetComponent<Text> ();
		level.text = GameData.Level.ToString();
		
		Text money = GameObject.Find ("Dollar_text").GetComponent<Text> ();
		money.text = GameData.Money.ToString();
		setButtonText();
		AdvertisementManager.InitUnityAds();
	}

	[DllImport("__Internal")]
	private static extern void openUrl(string url);

	public void StartGame() {
		// The loading screen is created before the coroutine starts, because loadScene writes to
		// loadingScript.title every frame.
		loading = Instantiate(loadingScreen);
		loadingScript = (LoadingScreen) loading.GetComponent(typeof(LoadingScreen));
		StartCoroutine (loadScene());
		// ShopManager reads this flag to send its close button to Main instead of Menu.
		GameData.GameActive = true;
		AdvertisementManager.DisplayUnityAd();
    }

	IEnumerator loadScene () {
		AsyncOperation async = SceneManager.LoadSceneAsync("Main");
		// With activation held back, Unity keeps the load progress at 0.9. The loop therefore ends
		// once it passes 0.89, and the scene is then allowed to switch.
		async.allowSceneActivation = false;
		while (async.progress <= 0.89f) {
			// The progress is shown as a rounded percentage, so 0.456 shows "46 %".
			loadingScript.title.text = "Loading\n" + Mathf.Round(async.progress*100).ToString() + " %";
			yield return null;
		}
		async.allowSceneActivation = true;
	}

	public void MoreGames() {
		Application.OpenURL("http://www.moregames.example");
    }

	public void Settings() {
		settings = Instantiate(settingsScreen);
    }

	public void RatingFirst() {
		ratingFirst = Instantiate(ratingFirstScreen);
    }

	public void Goal() {
		// Overwrites the level and the item counts with fixed values. Nothing here saves them.
		GameData.Level = 45;
		GameData.Waiters = 3;
		GameData.Rooms = 5;
		GameData.Chairs = 5;
		GameData.BuyObjects = 12;
    }

	public void Market() {
		SceneManager.LoadScene("Shop");
    }

	public void openGoogle() {
    }

	public void openApple() {
	}

	private void setButtonText() {
		Text button1 = GameObject.Find ("MarketButton_text").GetComponent<Text> ();
		button1.text = LanguageManager.GetValue ("market");
		Text button2 = GameObject.Find ("PlayButton_text").GetComponent<Text> ();
		button2.text = LanguageManager.GetValue ("play");
		Text title1 = GameObject.Find ("Day_title").GetComponent<Text> ();
		title1.text = LanguageManager.GetValue ("day");
		Text title2 = GameObject.Find ("Dollar_title").GetComponent<Text> ();
		title2.text = LanguageManager.GetValue ("bank");
	}
}
