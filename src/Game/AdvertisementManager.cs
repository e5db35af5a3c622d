/*
 * Static calls to the ad service. Initialising also loads the interstitial, and each later show
 * needs a fresh Load. Showing clears preloading. The banner is shown or hidden by placement.
 */
using UnityEngine.Advertisements;

public class AdvertisementManager
{
	public static bool preloading;
	private const string interstitialPlacement = "video";
	private const string bannerPlacement = "banner";

	public static void InitUnityAds() {
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize();
			Advertisement.Load(interstitialPlacement);
		}
	}

	public static void PreloadInterstitial() {
		Advertisement.Load(interstitialPlacement);
	}

	public static void DisplayUnityAd() {
		preloading = false;
		Advertisement.Show(interstitialPlacement);
	}

	public static void ChangeBannerVisibility(bool visible) {
		if (visible) {
			Advertisement.Banner.Show(bannerPlacement);
		} else {
			Advertisement.Banner.Hide();
		}
	}
}
