// Stand-ins for the ad SDKs (AdsUtility, MyAdvertisementManager, ConsoliAds), the game-manager SDK and the
// analytics service: nothing is shown or sent; each call logs what it would do. A rewarded video plays to
// its end at once and then tells its listener.
using UnityEngine;

public enum BigBannerPosition { Right }

public interface RewardedVideoListenrer
{
    void RewardedVideoComplete();
}

public static class AdsUtility
{
    internal static bool removed;

    public static void showAd(bool rewarded) => Show("interstitial");
    public static void showBigBanner(BigBannerPosition position) => Show("big banner " + position);
    public static void hideBigBanner() => Debug.Log("Ads: big banner hidden");
    public static void showExitAd() => Show("exit ad");

    public static void removeAds()
    {
        removed = true;
        Debug.Log("Ads: removed");
    }

    public static void showRewardedVideo(RewardedVideoListenrer listener)
    {
        Debug.Log("Ads: rewarded video watched");
        listener.RewardedVideoComplete();
    }

    static void Show(string ad)
    {
        if (!removed) Debug.Log("Ads: show " + ad);
    }
}

public static class MyAdvertisementManager
{
    public static void OnShowInnerAds(int sceneId) => Debug.Log("Ads: inner ad " + sceneId);

    // When the video ends, the phone's bridge sends the callback registered on org.roid.sharp.ILBridge.
    public static void OnShowVideoAds()
    {
        Debug.Log("Ads: video ad watched");
        var callback = AndroidJavaClass.Kept("org.roid.sharp.ILBridge", "setVideoCompleteCallback");
        if (callback != null) GameObject.Find((string)callback[0])?.SendMessage((string)callback[1], callback[2]);
    }
}

public class MyGameManagerController
{
    static MyGameManagerController instance;

    public static MyGameManagerController GetInstance() => instance ??= new MyGameManagerController();
}

public class ConsoliAds
{
    const string AppId = "com.example.armytransport";

    public static readonly ConsoliAds Instance = new ConsoliAds();

    public string RateUsURL() => "https://play.google.com/store/apps/details?id=" + AppId;
}

public static class CustomAnalytics
{
    public static void logLevelStarted(string name, string level) => Debug.Log("Analytics: started " + name + " " + level);
    public static void logLevelFailed(string name, string level) => Debug.Log("Analytics: failed " + name + " " + level);
    public static void logLevelCompleted(string name, string level) => Debug.Log("Analytics: completed " + name + " " + level);
}
