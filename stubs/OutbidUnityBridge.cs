// Plain stand-in for the native Outbid ad plug-in (outbid.com.outbidsdk.OutbidUnityBridge), an ad service
// that is not rebuilt. It prints each call it gets and sends the callbacks that a real ad would cause to
// the object names the listeners registered.
using System;
using android.app;
using com.unity3d.player;

namespace outbid.com.outbidsdk
{
    public class OutbidUnityBridge
    {
        static readonly OutbidUnityBridge bridge = new OutbidUnityBridge();
        static string interstitialListener, bannerListener, rewardedListener;

        bool interstitialReady, rewardedReady;

        public static OutbidUnityBridge instance() => bridge;

        public static void setInterstitialListener(string objectName)
        {
            Received("setInterstitialListener(" + objectName + ")");
            interstitialListener = objectName;
        }

        public static void setBannerListener(string objectName)
        {
            Received("setBannerListener(" + objectName + ")");
            bannerListener = objectName;
        }

        public static void setRewardedListener(string objectName)
        {
            Received("setRewardedListener(" + objectName + ")");
            rewardedListener = objectName;
        }

        public void setContext(Activity context) => Received("setContext(" + context + ")");

        public void initOutbid(int developerId, int appId) => Received("initOutbid(" + developerId + ", " + appId + ")");

        public void loadInterstitial()
        {
            Received("loadInterstitial()");
            interstitialReady = true;
            UnityPlayer.UnitySendMessage(interstitialListener, "onInterstitialLoaded", "");
        }

        public bool isInterstitialAvailable()
        {
            Received("isInterstitialAvailable()");
            return interstitialReady;
        }

        public void showInterstitial() => ShowInterstitial("showInterstitial()");

        public void showInterstitialABC() => ShowInterstitial("showInterstitialABC()");

        public void showBanner(Activity activity, int position) => ShowBanner("showBanner(position " + position + ")");

        public void showBanner(Activity activity, int position, int size) =>
            ShowBanner("showBanner(position " + position + ", size " + size + ")");

        public void hideBanner(Activity activity) => Received("hideBanner()");

        public void loadRewardedInterstitial()
        {
            Received("loadRewardedInterstitial()");
            rewardedReady = true;
        }

        public bool isRewardedVideoAvailable()
        {
            Received("isRewardedVideoAvailable()");
            return rewardedReady;
        }

        public void showRewardedVideo()
        {
            Received("showRewardedVideo()");
            if (rewardedReady)
            {
                rewardedReady = false;
                UnityPlayer.UnitySendMessage(rewardedListener, "onRewardedAdOpened", "");
                UnityPlayer.UnitySendMessage(rewardedListener, "onVideoWatched", "");
                UnityPlayer.UnitySendMessage(rewardedListener, "onRewardedAdClosed", "");
            }
        }

        // Shows the interstitial that is ready, if one is, and uses it up.
        void ShowInterstitial(string call)
        {
            Received(call);
            if (interstitialReady)
            {
                interstitialReady = false;
                UnityPlayer.UnitySendMessage(interstitialListener, "onInterstitialOpen", "");
                UnityPlayer.UnitySendMessage(interstitialListener, "onInterstitialClosed", "");
            }
        }

        void ShowBanner(string call)
        {
            Received(call);
            UnityPlayer.UnitySendMessage(bannerListener, "onBannerLoaded", "");
        }

        static void Received(string call) => Console.WriteLine("OutbidUnityBridge: " + call);
    }
}
