/*
 * Caches the TitleText label when the loading screen wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

    public Text title;

    void Awake () {
        title = GameObject.Find("TitleText").GetComponent<Text>();
	}
	
	
}
