// Plain stand-in for the native Thumzap purchase and tracking plug-in (com.thumzap.unity.adapter.Adapter),
// a billing service that is not rebuilt. It prints each call it gets; a purchase is answered unpaid and
// grants nothing.
using System;

namespace com.thumzap.unity.adapter
{
    /// <summary>
    /// Disposing does nothing in this stub, unlike Unity's AndroidJavaObject, which frees the Java
    /// reference it holds.
    /// </summary>
    public class Adapter
    {
        static readonly Adapter adapter = new Adapter();

        public static Adapter instance() => adapter;

        public void setLogEnabled(bool enable) => Received("setLogEnabled(" + enable + ")");

        public void setAppUserId(string appUserId) => Received("setAppUserId(" + appUserId + ")");

        public void startPurchase(string sku, bool showMenu, string developerPayload)
        {
            Received("startPurchase(" + sku + ", " + showMenu + ", " + developerPayload + ")");
            Received("purchase of " + sku + " not paid, nothing granted");
        }

        public void showNotification() => Received("showNotification()");

        public void startThumzapCenter(string developerPayload) => Received("startThumzapCenter(" + developerPayload + ")");

        public void track(string eventName) => Received("track(" + eventName + ")");

        public void track(string eventName, string jsonParams) => Received("track(" + eventName + ", " + jsonParams + ")");

        public void trackStorePurchaseStarted(string sku) => Received("trackStorePurchaseStarted(" + sku + ")");

        public void trackStorePurchaseSuccess(string sku) => Received("trackStorePurchaseSuccess(" + sku + ")");

        public void trackStorePurchaseFailure() => Received("trackStorePurchaseFailure()");

        public void trackStorePurchaseFailure(int reason) => Received("trackStorePurchaseFailure(" + reason + ")");

        static void Received(string call) => Console.WriteLine("Adapter: " + call);
    }
}
