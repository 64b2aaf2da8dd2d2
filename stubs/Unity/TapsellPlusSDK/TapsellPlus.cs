// Stand-in for the TapsellPlus ad SDK: an ad is always available; showAd calls open, reward and close in that order.
using System;
using UnityEngine;

namespace TapsellPlusSDK
{
    public class TapsellError
    {
        public string zoneId, message;
    }

    public static class TapsellPlus
    {
        public static void initialize(string key) { Debug.Log("TapsellPlus initialized"); }

        public static void requestRewardedVideo(string zoneId, Action<string> onRequestResponse, Action<TapsellError> onRequestError)
        {
            onRequestResponse(zoneId);
        }

        public static void showAd(string zoneId, Action<string> onOpenAd, Action<string> onCloseAd, Action<string> onRewarded, Action<TapsellError> onShowError)
        {
            onOpenAd(zoneId);
            onRewarded(zoneId);
            onCloseAd(zoneId);
        }
    }
}
