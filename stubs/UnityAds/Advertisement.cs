// Stand-in for Unity Ads: keeps what the game asked for (initialised, loaded ads, the banner) and logs it.
// No network and no real ad.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
        static readonly HashSet<string> loaded = new HashSet<string>();

        public static bool isInitialized { get; private set; }

        public static void Initialize()
        {
            isInitialized = true;
            Debug.Log("Ads: initialized");
        }

        public static void Load(string placementId)
        {
            if (isInitialized && loaded.Add(placementId)) Debug.Log("Ads: loaded " + placementId);
        }

        // Shows a loaded ad once; it must be loaded again before the next show.
        public static void Show(string placementId) =>
            Debug.Log(loaded.Remove(placementId) ? "Ads: showing " + placementId : "Ads: no ad loaded for " + placementId);

        public class Banner
        {
            public static bool isShowing { get; private set; }

            public static void Show(string placementId)
            {
                isShowing = true;
                Debug.Log("Ads: banner " + placementId + " shown");
            }

            public static void Hide()
            {
                isShowing = false;
                Debug.Log("Ads: banner hidden");
            }
        }
    }
}
