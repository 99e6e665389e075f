// The start: does the host's part on the player stand-in (makes the objects the scripts sit on, sets their
// inspector fields, runs frames) and makes the calls a game makes.
using com.unity3d.player;
using UnityEngine;

// Ads: the Outbid component on an "Ads" object.
var ads = new GameObject("Ads").AddComponent<Outbid>();
ads.developerId = 1234;
ads.appId = 5678;
UnityPlayer.Run(0);
Outbid.setInterstitialListener("Ads");
Outbid.setBannerListener("Ads");
Outbid.setRewardedListener("Ads");
// Called before the native object is set up, so each load takes its one delayed retry.
Outbid.loadInterstitial();
Outbid.loadRewardedInterstitial();
UnityPlayer.Run(3);
Debug.Log("interstitial available: " + Outbid.isInterstitalAvailable());
Debug.Log("rewarded video available: " + Outbid.isRewardedVideoAvailable());
Outbid.showInterstitial();
UnityPlayer.Run(0);
Outbid.loadInterstitial();
UnityPlayer.Run(0);
Outbid.showInterstitialABC();
Outbid.showBanner(OutbidBannerPositions.BOTTOM);
Outbid.showBanner(OutbidBannerPositions.TOP_RIGHT, OutbidBannerSizes.MEDIUM_RECTANGLE);
Outbid.hideBanner();
Outbid.showRewardedVideo();
UnityPlayer.Run(0);

// Video: the Veedi component on a "Veedi" object, and its button, which carries VeediController.
var button = new GameObject("VeediButton");
var controller = button.AddComponent<VeediController>();
var veedi = new GameObject("Veedi").AddComponent<Veedi>();
veedi.DeveloperID = 42;
veedi.gameID = 7;
veedi.button = button;
UnityPlayer.Run(0);
Debug.Log("Veedi button shown: " + button.activeSelf);
while (!button.activeSelf)
{
    UnityPlayer.Run(0.5f);
}
Debug.Log("Veedi button shown: " + button.activeSelf);
VeediController.level = 3;
controller.showVeedi();

// Purchases and tracking through ThumzapSDK.
ThumzapSDK.setLogEnabled(true);
ThumzapSDK.setAppUserId("player-1");
ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.GAME_STARTED);
ThumzapSDK.track(ThumzapSDK.ThumzapEventNames.LEVEL_UP, "{\"level\": 3}");
ThumzapSDK.trackStorePurchaseStarted("coins_100");
ThumzapSDK.trackStorePurchaseFailure(ThumzapSDK.StoreFailureReasons.USER_CANCELED);
ThumzapSDK.trackStorePurchaseStarted("coins_500");
ThumzapSDK.trackStorePurchaseSuccess("coins_500");
ThumzapSDK.startPurchase("gems_10", true, "order-1");
ThumzapSDK.showNotification();
ThumzapSDK.startThumzapCenter("order-2");
