/*
 * Checks that each ThumzapSDK call reaches the Adapter stub, whose printed lines show the
 * arguments it received. Each test captures its output with Output.Of. The last test switches the
 * static Application.platform to show that off Android nothing is printed, and then switches it
 * back.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class ThumzapTests
{
    [Fact]
    public void SetUpReachesTheAdapter()
    {
        var output = Output.Of(() =>
        {
            ThumzapSDK.setLogEnabled(true);
            ThumzapSDK.setAppUserId("player-1");
        });
        // bool.ToString gives True, which the stub prints unchanged.
        Assert.Contains("Adapter: setLogEnabled(True)", output);
        Assert.Contains("Adapter: setAppUserId(player-1)", output);
    }

    [Fact]
    public void PurchaseCallsReachTheAdapterAndThePurchaseIsUnpaid()
    {
        var output = Output.Of(() =>
        {
            ThumzapSDK.startPurchase("gems_10", true, "order-1");
            ThumzapSDK.startThumzapCenter("order-2");
            ThumzapSDK.showNotification();
        });
        Assert.Contains("Adapter: startPurchase(gems_10, True, order-1)", output);
        // The Adapter stub answers every purchase with this unpaid line.
        Assert.Contains("not paid, nothing granted", output);
        Assert.Contains("Adapter: startThumzapCenter(order-2)", output);
        Assert.Contains("Adapter: showNotification()", output);
    }

    [Fact]
    public void TrackingSendsEventNamesAsTheirValuesAndTheFailureReasonAsItsNumber()
    {
        var output = Output.Of(() =>
        {
            ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.PLAYSTORE_PURCHASE_STARTED);
            ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.LEVEL_UP, "{\"level\": 3}");
            ThumzapSDK.trackStorePurchaseStarted("coins");
            ThumzapSDK.trackStorePurchaseFailure(ThumzapSDK.StoreFailureReasons.SIGNATURE_VERIFICATION);
            ThumzapSDK.trackStorePurchaseFailure();
            ThumzapSDK.trackStorePurchaseSuccess("coins");
        });
        // Expects each event constant to arrive as its string value, here
        // PLAYSTORE_PURCHASE_STARTED as storeStarted.
        Assert.Contains("Adapter: track(storeStarted)", output);
        Assert.Contains("Adapter: track(levelUp, {\"level\": 3})", output);
        Assert.Contains("Adapter: trackStorePurchaseStarted(coins)", output);
        // SIGNATURE_VERIFICATION is expected to arrive as the number 2, and the overload with no
        // reason as empty parentheses.
        Assert.Contains("Adapter: trackStorePurchaseFailure(2)", output);
        Assert.Contains("Adapter: trackStorePurchaseFailure()", output);
        Assert.Contains("Adapter: trackStorePurchaseSuccess(coins)", output);
    }

    [Fact]
    public void OffAndroidEveryCallReturnsAtOnce()
    {
        // The adapter is set up on Android first, as on the player, so that only the calls are off Android.
        RuntimeHelpers.RunClassConstructor(typeof(ThumzapSDK).TypeHandle);
        // RunClassConstructor runs a static constructor at most once per process. If an earlier
        // test has already touched ThumzapSDK, it does nothing here, and the set-up has already
        // happened on Android.
        Application.platform = RuntimePlatform.LinuxEditor;
        try
        {
            var output = Output.Of(() =>
            {
                ThumzapSDK.setLogEnabled(true);
                ThumzapSDK.setAppUserId("player-1");
                ThumzapSDK.startPurchase("gems_10", true, "order-1");
                ThumzapSDK.showNotification();
                ThumzapSDK.startThumzapCenter("order-2");
                ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.LEVEL_UP);
                ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.LEVEL_UP, "{}");
                ThumzapSDK.trackStorePurchaseStarted("coins");
                ThumzapSDK.trackStorePurchaseSuccess("coins");
                ThumzapSDK.trackStorePurchaseFailure();
                ThumzapSDK.trackStorePurchaseFailure(ThumzapSDK.StoreFailureReasons.ERROR);
            });
            // Expects no output at all, so none of the eleven calls above reached the adapter.
            Assert.Equal("", output);
        }
        finally
        {
            // Application.platform is static and the tests run one at a time, so it must be put
            // back for the other tests.
            Application.platform = RuntimePlatform.Android;
        }
    }
}
