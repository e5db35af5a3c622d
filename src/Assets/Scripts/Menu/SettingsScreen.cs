/*
 * Drives the settings panel: Start localizes its labels and caches the button texts, then the
 * toggle and reset handlers change GameData and refresh those texts. UpdateButtons needs the texts
 * cached in Start, so the handlers must not run before it.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour {

    private Text title;
    private Text sound;
    private Text music;

    private Text soundButtonText;
    private Text musicButtonText;
    private Text resetButtonText;


    // Use this for initialization
    void Start () {

        title = GameObject.Find("TitleText").GetComponent<Text>();
        title.text = LanguageManager.GetValue("settings");
        
        sound = GameObject.Find("SoundsText").GetComponent<Text>();
        sound.text = LanguageManager.GetValue("sounds");

        music = GameObject.Find("MusicText").GetComponent<Text>();
        music.text = LanguageManager.GetValue("music");

        soundButtonText = GameObject.Find("SoundButtonText").GetComponent<Text>();
        musicButtonText = GameObject.Find("MusicButtonText").GetComponent<Text>();
        resetButtonText = GameObject.Find("ResetButtonText").GetComponent<Text>();
        resetButtonText.text = LanguageManager.GetValue("resetNormal");

        UpdateButtons();
    }

    /// <summary>
    /// Logs the reset, clears GameData and relabels the button as cleared; pressing again keeps
    /// that label.
    /// </summary>
    public void ResetData()
    {
        FirebaseAnalytics.LogEvent("settings",
               "data_reset",
               0
               );

        GameData.ResetData();
        resetButtonText.text = LanguageManager.GetValue("resetCleared");
    }

    public void SoundSwitch()
    {
        GameData.SoundOn = !GameData.SoundOn;
        UpdateButtons();
    }

    public void MusicSwitch()
    {
        GameData.MusicOn = !GameData.MusicOn;
        UpdateButtons();
    }

    /// <summary>
    /// Each label shows the localized on or off word for its current flag.
    /// </summary>
    void UpdateButtons()
    {
        soundButtonText.text = GameData.SoundOn ? LanguageManager.GetValue("on") : LanguageManager.GetValue("off");
        musicButtonText.text = GameData.MusicOn ? LanguageManager.GetValue("on") : LanguageManager.GetValue("off");
    }


    /// <summary>
    /// Destroys the whole panel object, not just this component.
    /// </summary>
    public void Close()
    {
        Destroy(this.gameObject);
    }
}
