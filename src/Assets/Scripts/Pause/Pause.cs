/*
 * Pause overlay: Start localizes the title and shows the banner. Continue hides it and resumes
 * through GameManager. Menu logs the stopped day, clears the manager singletons and loads the Menu
 * scene.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

    

    // Use this for initialization
    void Start () {
        Text pauseTitle = GameObject.Find("TitleText").GetComponent<Text>();
        pauseTitle.text = LanguageManager.GetValue("pause_title");

        AdvertisementManager.ChangeBannerVisibility(true);
    }

    public void Continue()
    {
        AdvertisementManager.ChangeBannerVisibility(false);
        GameManager.Instance.DisablePause();
    }

    public void Menu()
    {
        FirebaseAnalytics.LogEvent("level_result",
                "stopped_day " ,
                GameData.Level
                );

        AdvertisementManager.ChangeBannerVisibility(false);
        // Cleared so managers are created anew when a game scene loads later.
        GameManager.Instance = null;
        BoardManager.Instance = null;
        UiBar.Instance = null;

        SceneManager.LoadScene("Menu");

        GameData.GameActive = false;
    }
}
