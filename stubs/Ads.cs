// Stand-ins for the ad SDKs (Unity Ads, AdMob, Chartboost) and the cross-promotion plug-in (Exit_Ads,
// Sprite_Saver), which no registry serves. No ad is fetched: every ad is ready and logged when shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>How the next rewarded ads end: Finished unless a test sets another.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() => true;

        public static bool IsReady(string placementId) => true;

        public static void Show() => Debug.Log("Unity Ads interstitial shown");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads " + placementId + " shown: " + result);
            showOptions.resultCallback(result);
        }
    }
}

public class admobScript : MonoBehaviour
{
    public void showAdMob() => Debug.Log("AdMob interstitial shown");
}

public class ChatboostAds : MonoBehaviour
{
    public void showAds() => Debug.Log("Chartboost interstitial shown");
}

public class Exit_Ads : MonoBehaviour
{
    public int clickCount;

    public void GetClickCount()
    {
        clickCount++;
        Debug.Log("Promotion click " + clickCount);
    }
}

public class Sprite_Saver : MonoBehaviour
{
    public static Sprite_Saver _Instance;
    /// <summary>The exit dialog's promotion link; empty, since no promotion server answers here.</summary>
    public string s1Link = string.Empty;

    void Awake()
    {
        _Instance = this;
    }
}
