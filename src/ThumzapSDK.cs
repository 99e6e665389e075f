/*
 * Static wrapper over an Android Java adapter object. The static constructor fetches its singleton
 * once, and every public method logs its name and forwards its arguments to the Java method of the
 * same name. On any platform other than Android the constructor leaves _plugin null and each
 * method returns before touching it, so calls do nothing in the editor or on other targets. Nested
 * types supply event-name strings for track and int-backed enums. Only StoreFailureReasons is
 * converted and sent by a method here.
 */
using UnityEngine;

public class ThumzapSDK
{
    /// <summary>
    /// trackStorePurchaseFailure sends these values as ints, so renumbering them changes what the
    /// Java side receives.
    /// </summary>
    public enum StoreFailureReasons
    {
        USER_CANCELED = 0,
        ERROR = 1,
        SIGNATURE_VERIFICATION = 2,
    }

    /// <summary>
    /// These const strings are meant for the eventName of track. Some constant names differ from
    /// their values; for example, PLAYSTORE_PURCHASE_STARTED sends "storeStarted", and only the
    /// string value reaches Java.
    /// </summary>
    public static class ThumzapEventNames
    {
        public const string NEW_PLAYER = "newPlayer";
        public const string CLIENT_DEVICE = "clientDevice";
        public const string GAME_STARTED = "gameStarted";
        public const string LEVEL_UP = "levelUp";
        public const string TRANSACTION = "transaction";
        public const string UI_INTERACTION = "uiInteraction";
        public const string OPTIONS = "options";

        public const string ACHIEVEMENT = "achievement";
        public const string CHARACTER_CREATED = "characterCreated";
        public const string CHARACTER_DELETED = "characterDeleted";
        public const string CHARACTER_UPDATED = "characterUpdated";
        public const string ENGAGEMENT = "engagement";
        public const string FEATURE_UNLOCKED = "featureUnlocked";
        public const string GAME_ENDED = "gameEnded";
        public const string GIFT_RECEIVED = "giftReceived";
        public const string GIFT_SENT = "giftSent";
        public const string GROUP = "group";
        public const string HAND_ACTION = "handAction";
        public const string HAND_SUMMARY = "handSummary";
        public const string HELP = "help";
        public const string INVITE_RECEIVED = "inviteReceived";
        public const string INVITE_SENT = "inviteSent";
        public const string ITEM_ACTIONED = "itemActioned";
        public const string ITEM_COLLECTED = "itemCollected";
        public const string JOIN_TABLE = "joinTable";
        public const string MATCH_DRAWN = "matchDrawn";
        public const string MATCH_LOST = "matchLost";
        public const string MATCH_OBJECTIVE = "matchObjective";
        public const string MATCH_STARTED = "matchStarted";
        public const string MATCH_SUMMARY = "matchSummary";
        public const string MATCH_WON = "matchWon";
        public const string MESSAGE_RECEIVED = "messageReceived";
        public const string MESSAGE_SENT = "messageSent";
        public const string MISSION_ABANDONED = "missionAbandoned";
        public const string MISSION_COMPLETED = "missionCompleted";
        public const string MISSION_FAILED = "missionFailed";
        public const string MISSION_STARTED = "missionStarted";
        public const string PLAYER_ASSIST = "playerAssist";
        public const string PLAYER_DEFEATED = "playerDefeated";
        public const string PLAYER_HEALED = "playerHealed";
        public const string PLAYER_KILL = "playerKill";
        public const string PLAYER_SPAWNED = "playerSpawned";
        public const string PRODUCT_VIEWED = "productViewed";
        public const string SHOP_ENTERED = "shopEntered";
        public const string SKILL_UPGRADED = "skillUpgraded";
        public const string SKILL_USED = "skillUsed";
        public const string SOCIAL = "social";
        public const string SOCIAL_REWARD = "socialReward";
        public const string SPIN_SUMMARY = "spinSummary";
        public const string SUPPORT = "support";

        public const string GAME_INITIALIZED = "gameInitialized";
        public const string THIRD_PARTY_AD_SHOWN = "thirdPartyAdShown";
        public const string THIRD_PARTY_AD_CLOSED = "thirdPartyAdClosed";

        public const string PLAYSTORE_PURCHASE_STARTED = "storeStarted";
        public const string PLAYSTORE_PURCHASE_SUCCESS = "storeSuccess";
        public const string PLAYSTORE_PURCHASE_FAILURE = "storeFailed";
    }

    //set of exit codes for starting Thumzap GUI
    public enum ThumzapExitCodes
    {
        /// <summary>
        /// Numbering starts at 1 here, while StoreFailureReasons starts at 0.
        /// </summary>
        OK = 1,
        UNAVAILABLE = 2,
        START_NATIVE_STORE = 3,
        GO_TO_GAME_SHOP = 4
    }

    /// <summary>
    /// Null until the static constructor runs on Android. Every method guards on the platform
    /// before dereferencing it.
    /// </summary>
    private static AndroidJavaObject _plugin;

    // Static constructor that runs when the class is first accessed
    static ThumzapSDK() {
		// Returning here keeps the class usable off Android, because no Java class is looked up at
		// all.
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}

        // The using block disposes only the class handle. The instance object returned from it
        // stays referenced by _plugin.
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.thumzap.unity.adapter.Adapter")) {
            _plugin = jc.CallStatic<AndroidJavaObject> ("instance");
        }
	}

    /// <summary>
    /// Unlike Outbid, these wrappers call Java directly on the calling thread rather than through
    /// runOnUiThread.
    /// </summary>
    public static void setLogEnabled(bool enable) {
        if (Application.platform != RuntimePlatform.Android) {
            return;
        }
        Debug.Log("ThumzapSDK: call setLogEnabled");
        _plugin.Call("setLogEnabled", enable);
    }

    public static void setAppUserId(string appUserId)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call setAppUserId");
        _plugin.Call("setAppUserId", appUserId);
    }

    /// <summary>
    /// sku, showMenu and developerPayload are passed through in that order. Nothing here checks
    /// them for null or empty.
    /// </summary>
    public static void startPurchase(string sku, bool showMenu, string developerPayload)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call startPurchase");
        _plugin.Call("startPurchase", sku, showMenu, developerPayload);
    }

    public static void showNotification()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call showNotification");
        _plugin.Call("showNotification");
    }

    public static void startThumzapCenter(string developerPayload)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call startThumzapCenter");
        _plugin.Call("startThumzapCenter", developerPayload);
    }

    public static void track(string eventName)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call track");
        _plugin.Call("track", eventName);
    }

    /// <summary>
    /// jsonParams is passed as a raw string that nothing here parses or checks, so the caller must
    /// supply already serialised JSON text.
    /// </summary>
    public static void track(string eventName, string jsonParams)
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call track");
        _plugin.Call("track", eventName, jsonParams);
    }

    public static void trackStorePurchaseStarted(string sku)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call trackStorePurchaseStarted");
        _plugin.Call("trackStorePurchaseStarted", sku);
    }

    public static void trackStorePurchaseSuccess(string sku)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call trackStorePurchaseSuccess");
        _plugin.Call("trackStorePurchaseSuccess", sku);
    }

    /// <summary>
    /// This overload sends no reason. The other one sends the enum as an int; for example,
    /// SIGNATURE_VERIFICATION goes out as 2.
    /// </summary>
    public static void trackStorePurchaseFailure()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call trackStorePurchaseFailure");
        _plugin.Call("trackStorePurchaseFailure");
    }

    public static void trackStorePurchaseFailure(StoreFailureReasons reason)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        Debug.Log("ThumzapSDK: call trackStorePurchaseFailure");
        _plugin.Call("trackStorePurchaseFailure",(int)reason);
    }
}
