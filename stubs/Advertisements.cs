// Stand-ins for the ad network (UnityEngine.Advertisements) and the game's ad service (AdsManager):
// no ad is shown; each request is written to Host.Events as what would be shown.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Whether a video is loaded. Only a test sets it to false, as a network without ads.</summary>
        public static bool ready = true;
        public static bool IsReady() => ready;
    }
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public void ShowInterstitial() => Host.Events.Add("ad shown: interstitial");
    public void HideBanner() => Host.Events.Add("ad: banner hidden");
    public void ShowUnityAdd() => Host.Events.Add("ad shown: video");
}
