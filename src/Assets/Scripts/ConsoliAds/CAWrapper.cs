/*
 * Bridges Unity to an Android Java plugin through static state. init reads the current Unity
 * activity and builds the plugin object around it. showRewardedVideo forwards its scene ID to that
 * object, while the other ad methods return false or do nothing without calling Java.
 */
using UnityEngine;

/// <summary>
/// Handles CrossPromotion and ConsoliAds calls
/// </summary>
public class CAWrapper : MonoBehaviour
{
    // Calling Context
    private static AndroidJavaObject activityContext;
    
    // Java Plugin instance
    private static AndroidJavaObject _plugin;

    public static bool sdkInitialized;

    public static void init(string appKey, string gameObjectName, string deviceID, bool userConsent)
    {
    	// The using block disposes only the UnityPlayer class handle; the activity object read
    	// from it is kept for the plugin.
    	using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    	{
    	    activityContext = up.GetStatic<AndroidJavaObject>("currentActivity");
    	}
        _plugin = new AndroidJavaObject("com.consoliads.sdk.UnityPlugin", activityContext);

        // Every init call sets the flag back to false.
        sdkInitialized = false;
    }

    public static bool showInterstitial(int sceneID)
    {
        return false;
    }
    
    public static bool showRewardedVideo(int sceneID)
    {
        // init must run first, or _plugin is still null and this call throws.
        return _plugin.Call<bool>("showRewardedVideo",sceneID);
    }
    
    public static bool isRewardedVideoAvailable(int sceneID)
    {
        return false;
    }

    public static void requestRewardedVideo(int sceneID)
    {
    }

    public static bool hasInterstitialForScene(int sceneID)
    {
        return false;
    }

    public static void loadInterstitialForScene(int sceneID)
    {
    }

    public static void DumpSDKData()
    {
    }
}
