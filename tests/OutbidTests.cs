/*
 * Checks the Outbid ad script against the printing bridge stub by capturing console output and
 * matching the expected lines. xUnit builds StartedAds once and shares it with every test in
 * OutbidTests, so the start-up output and the bridge's static ready flags carry over from test to
 * test. Each test uses up only the ad kind it checks and puts back any listener it moves, so the
 * order in which the tests run does not matter.
 */
using com.unity3d.player;
using UnityEngine;
using Xunit;

// Starts the "Ads" object as the example does: the loads come right after the first frame, before the
// native object is set up, so each takes its one delayed retry.
public class StartedAds
{
    public readonly string Output;
    /// <summary>
    /// Read after the first frame, before any listener is set or any load is called; the tests
    /// expect both to be false.
    /// </summary>
    public bool InterstitialBeforeSetUp, RewardedBeforeSetUp;

    public StartedAds()
    {
        // global:: is needed because the Output field above hides the Output class inside this
        // type.
        Output = global::Output.Of(() =>
        {
            var ads = new GameObject("Ads").AddComponent<Outbid>();
            ads.developerId = 11;
            ads.appId = 22;
            UnityPlayer.Run(0);
            InterstitialBeforeSetUp = Outbid.isInterstitalAvailable();
            RewardedBeforeSetUp = Outbid.isRewardedVideoAvailable();
            Outbid.setInterstitialListener("Ads");
            Outbid.setBannerListener("Ads");
            Outbid.setRewardedListener("Ads");
            Outbid.loadInterstitial();
            Outbid.loadRewardedInterstitial();
            // At 0.02 seconds a frame this is about 150 frames, past the 2-second retry that the
            // tests expect in the output.
            UnityPlayer.Run(3);
        });
    }
}

public class OutbidTests : IClassFixture<StartedAds>
{
    readonly StartedAds ads;

    public OutbidTests(StartedAds ads) => this.ads = ads;

    /// <summary>
    /// Each search starts where the previous line was found, so the lines must be listed in print
    /// order. A miss makes IndexOf return -1, and the assertion fails with the whole output in its
    /// message.
    /// </summary>
    static void InOrder(string output, params string[] lines)
    {
        var at = 0;
        foreach (var line in lines)
        {
            at = output.IndexOf(line, at);
            Assert.True(at >= 0, "missing, or out of order: " + line + "\n" + output);
        }
    }

    [Fact]
    public void StartSetsUpTheBridgeWithTheComponentIds()
    {
        // Expects the fixture's ids 11 and 22 in both the INIT line and the bridge call.
        InOrder(ads.Output, "setContext(", "INIT outbid 11 22", "OutbidUnityBridge: initOutbid(11, 22)");
    }

    [Fact]
    public void InterstitialLoadsAfterItsRetryAndIsShownOnce()
    {
        InOrder(ads.Output, "retrying interstitial load in 2 seconds", "INIT outbid",
            "outbid | inside loadInterstitial", "OutbidUnityBridge: loadInterstitial()", " outbid | onInterstitialLoaded");
        Assert.False(ads.InterstitialBeforeSetUp);
        // This is true now, after the retried load that the output shows.
        Assert.True(Outbid.isInterstitalAvailable());

        var shown = Output.Of(() =>
        {
            Outbid.showInterstitial();
            UnityPlayer.Run(0);
        });
        InOrder(shown, "OutbidUnityBridge: showInterstitial()", " outbid | onInterstitialOpen", " outbid | onInterstitialClosed");
        Assert.False(Outbid.isInterstitalAvailable());

        var abc = Output.Of(() =>
        {
            Outbid.loadInterstitial();
            UnityPlayer.Run(0);
            Outbid.showInterstitialABC();
            UnityPlayer.Run(0);
        });
        // The object is set up by now, so this load goes straight through without a retry.
        Assert.DoesNotContain("retrying", abc);
        InOrder(abc, "OutbidUnityBridge: showInterstitialABC()", " outbid | onInterstitialOpen");
    }

    [Fact]
    public void BannersReachTheBridgeWithThePositionAndSizeNumbers()
    {
        var output = Output.Of(() =>
        {
            // The bridge stub prints the raw ints, so BOTTOM_LEFT is expected as 5, TOP_RIGHT as 2
            // and FULL_BANNER as size 2.
            Outbid.showBanner(OutbidBannerPositions.BOTTOM_LEFT);
            Outbid.showBanner(OutbidBannerPositions.TOP_RIGHT, OutbidBannerSizes.FULL_BANNER);
            Outbid.hideBanner();
            UnityPlayer.Run(0);
        });
        InOrder(output, "OutbidUnityBridge: showBanner(position 5)", " outbid | onBannerLoaded",
            "OutbidUnityBridge: showBanner(position 2, size 2)", " outbid | onBannerLoaded", "OutbidUnityBridge: hideBanner()");
    }

    [Fact]
    public void RewardedVideoLoadsAfterItsRetryAndIsWatched()
    {
        // No loaded callback is expected, because the stub's rewarded load only sets its flag.
        InOrder(ads.Output, "retrying rewarded load in 2 seconds", "INIT outbid",
            "outbid | inside loadRewardedInterstitial", "OutbidUnityBridge: loadRewardedInterstitial()");
        Assert.False(ads.RewardedBeforeSetUp);
        Assert.True(Outbid.isRewardedVideoAvailable());

        var output = Output.Of(() =>
        {
            Outbid.showRewardedVideo();
            UnityPlayer.Run(0);
        });
        InOrder(output, "OutbidUnityBridge: showRewardedVideo()", "onRewardedAdOpened", "onVideoWatched", "onRewardedAdClosed");
        Assert.False(Outbid.isRewardedVideoAvailable());
    }

    [Fact]
    public void CallbacksGoToTheObjectTheListenerNames()
    {
        var elsewhere = Output.Of(() =>
        {
            // No object is named Menu, so GameObject.Find gives null and UnitySendMessage drops
            // the banner callback.
            Outbid.setBannerListener("Menu");
            Outbid.showBanner(OutbidBannerPositions.TOP);
            UnityPlayer.Run(0);
        });
        var onAds = Output.Of(() =>
        {
            // This also restores the listener that the other tests rely on.
            Outbid.setBannerListener("Ads");
            Outbid.showBanner(OutbidBannerPositions.TOP);
            UnityPlayer.Run(0);
        });
        Assert.DoesNotContain("onBannerLoaded", elsewhere);
        Assert.Contains(" outbid | onBannerLoaded", onAds);
    }
}
