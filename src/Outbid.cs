/*
 * Bridges a Unity scene to an Android Java plugin: Start finds the current activity, then on the
 * Android UI thread fetches the plugin singleton, gives it the activity and initialises it with
 * the inspector's developerId and appId. All other members are static and forward to that plugin
 * object, mostly by queuing a runnable with runOnUiThread, so those calls return to Unity before
 * the Java side runs. The two load methods retry once after two seconds if initialisation has not
 * finished, using the last started instance to run the coroutine. Listener setters hand a
 * GameObject name to the plugin class, and the public instance methods at the end only log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Outbid : MonoBehaviour {

    public int developerId;
    public int appId;

	/// <summary>
	/// These static fields are shared by every Outbid component, and the last one to run Start
	/// overwrites them. OutbidObject stays null until the UI-thread runnable in Start has run.
	/// </summary>
	private static AndroidJavaObject OutbidObject = null; 
    private static AndroidJavaObject activityContext = null;
    private static AndroidJavaObject pluginClass = null;
    /// <summary>
    /// Kept only to host the retry coroutine, because static methods cannot start a coroutine
    /// themselves.
    /// </summary>
    private static Outbid instance = null;
	void Start () {
		instance = this;
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		pluginClass = new AndroidJavaClass("outbid.com.outbidsdk.OutbidUnityBridge");
		if (pluginClass != null) {
			// The runnable captures this component, so developerId and appId are read when it runs
			// on the UI thread, not when Start returns.
			activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
				AndroidJNI.AttachCurrentThread();
				OutbidObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
				// setContext comes before initOutbid so the plugin already holds the activity when
				// it initialises.
				OutbidObject.Call("setContext", activityContext);
				Debug.Log("INIT outbid " + developerId + " " + appId);
				OutbidObject.Call("initOutbid",developerId,appId);					
			}));
		}
	}
		
	// Update is called once per frame
	void Update () {

	}

    public static bool isInterstitalAvailable()
    {
        // Runs on the calling thread. Before initialisation finishes no ad is available.
        return OutbidObject != null && OutbidObject.Call<bool>("isInterstitialAvailable");
    }

    /// <summary>
    /// Each flag allows one delayed retry. It is cleared when the retry is scheduled and nothing
    /// here sets it back to true, so a later load before initialisation is only logged and dropped.
    /// </summary>
    private static bool shouldLoadInterstitialRetry = true;
    private static bool shouldLoadRewardedRetry = true;
    public static void loadInterstitial()
    {
        Debug.Log("outbid | inside loadInterstitial");
        // activityContext is set synchronously in Start, but OutbidObject only once the runnable
        // has run, so both must be checked.
        if (activityContext != null && OutbidObject != null)
        {
            activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                AndroidJNI.AttachCurrentThread();
                OutbidObject.Call("loadInterstitial");
            }));
        }
        else
        {
            if (shouldLoadInterstitialRetry)
            {
                Debug.Log("outbid | service not init yet retrying interstitial load in 2 seconds...");
                shouldLoadInterstitialRetry = false;
                // The flag is already cleared at this point, so with no Outbid instance in the
                // scene the single retry is used up without being scheduled.
                if (instance != null)
                {
                    instance.StartCoroutine(ExecuteAfterTime(2, "loadInterstitial"));
                }
            }
        }

    }

    /// <summary>
    /// Picks the method by string after the wait, and any other string waits and does nothing.
    /// Example: loadInterstitial before init logs, clears its flag and schedules this with 2. Two
    /// seconds later loadInterstitial runs again, and if the plugin is still not ready it only
    /// logs, because the flag is now false.
    /// </summary>
    static IEnumerator ExecuteAfterTime(float time, string functionName)
    {
        yield return new WaitForSeconds(time);
        if (functionName.Equals("loadInterstitial"))
        {
            loadInterstitial();
        }
        else if (functionName.Equals("loadRewardedInterstitial"))
        {
            loadRewardedInterstitial();
        }
    }

    /// <summary>
    /// Needs Start to have run and its runnable to have set OutbidObject first. This method checks
    /// neither field.
    /// </summary>
    public static void showInterstitial()
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("showInterstitial");
        }));
    }

    public static void showInterstitialABC()
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("showInterstitialABC");
        }));
    }

    /// <summary>
    /// The position int goes to Java unchanged, after the activity. The two-argument overload also
    /// passes bannerType, so the Java method is chosen by argument count.
    /// </summary>
    public static void showBanner(int bannerPosition)
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("showBanner",activityContext,bannerPosition);
        }));
    }

    public static void showBanner(int bannerPosition, int bannerType)
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("showBanner", activityContext, bannerPosition, bannerType);
        }));
    }

    public static void hideBanner()
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("hideBanner", activityContext);
        }));
    }

  

    /// <summary>
    /// Same flow as loadInterstitial but with its own retry flag, so one retry of each kind can be
    /// pending at the same time.
    /// </summary>
    public static void loadRewardedInterstitial()
    {
        Debug.Log("outbid | inside loadRewardedInterstitial");
        if (activityContext != null && OutbidObject != null)
        {
            activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                AndroidJNI.AttachCurrentThread();
                OutbidObject.Call("loadRewardedInterstitial");
            }));
        }
        else
        {
            if (shouldLoadRewardedRetry)
            {
                Debug.Log("outbid | service not init yet retrying rewarded load in 2 seconds...");
                shouldLoadRewardedRetry = false;
                if (instance != null)
                {
                    instance.StartCoroutine(ExecuteAfterTime(2, "loadRewardedInterstitial"));
                }
            }
        }
    }

    public static bool isRewardedVideoAvailable()
    {
        // Like isInterstitalAvailable, this is false until OutbidObject is set.
        return OutbidObject != null && OutbidObject.Call<bool>("isRewardedVideoAvailable");
    }
    public static void showRewardedVideo()
    {
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJNI.AttachCurrentThread();
            OutbidObject.Call("showRewardedVideo");
        }));
    }

    //Listeners
    public static void setInterstitialListener(string objectName)
    {
        Debug.Log(" outbid | setInterstitialListener " + objectName);
        // pluginClass is only set in Start, so this must be called after Start. The name goes to a
        // static Java method, not to OutbidObject, so it does not wait for initialisation.
        pluginClass.CallStatic("setInterstitialListener", objectName);
    }

    public static void setBannerListener(string objectName)
    {
        pluginClass.CallStatic("setBannerListener", objectName);
    }

    public static void setRewardedListener(string objectName)
    {
        pluginClass.CallStatic("setRewardedListener", objectName);
    }


    //interstital callbacks
    public void onInterstitialLoaded()
    {
        // Each callback here only writes a log line, so any game reaction has to be added inside
        // them.
        Debug.Log(" outbid | onInterstitialLoaded");
    }

    public void onInterstitialOpen()
    {
        Debug.Log(" outbid | onInterstitialOpen");
    }

    public void onInterstitialFailedToLoad(int reason)
    {
        // reason is logged as the raw int. Nothing here maps it to a meaning.
        Debug.Log(" outbid | onInterstitialFailedToLoad " + reason);
    }

    public void onInterstitialClosed()
    {
        Debug.Log(" outbid | onInterstitialClosed");
    }


    //banner callbacks
    public void onBannerLoaded()
    {
        Debug.Log(" outbid | onBannerLoaded");
    }

    public void onBannerFailedToLoad(int reason)
    {
        Debug.Log(" outbid | onBannerFailedToLoad " + reason);
    }


    //Rewarded callbacks
    public void onRewardedAdOpened()
    {
        Debug.Log(" outbid | OUTBID SCRIPT onRewardedAdOpened");
    }
    public void onRewardedAdClosed()
    {
        Debug.Log(" outbid | OUTBID SCRIPT onRewardedAdClosed");

    }

    /// <summary>
    /// Logs only. Nothing in this class grants a reward when it is called.
    /// </summary>
    public void onVideoWatched()
    {
        Debug.Log(" outbid | OUTBID SCRIPT onVideoWatched ");
    }

    public void onRewardedAdFailedToLoad(int reason)
    {
        Debug.Log(" outbid | OUTBID SCRIPT onRewardedAdFailedToLoad " + reason);
    }
}
