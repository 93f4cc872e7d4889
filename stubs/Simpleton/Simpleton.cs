// Stands in for the Hippo ad SDK's Unity bridge (namespace Simpleton): ads are a service this machine lacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Simpleton
{
    /// <summary>
    /// Placements count as loaded once initialised, unless the host turns Fill off (no fill).
    /// Shows answer at once: a rewarded view calls callback_reward then callback_closed, an
    /// interstitial only callback_closed.
    /// </summary>
    public static class Simpleton
    {
        public class HippoSDKInitListenerProxy
        {
            public Action initSucess;
            public Action<string> initError;
        }

        /// <summary>Host setting: false means no ad is filled.</summary>
        public static bool Fill = true;

        public static Action<string, string> callback_adload;
        public static Action<string> callback_reward;
        public static Action<string, string> callback_error;
        public static Action<string, string> callback_closed;

        private static readonly HashSet<string> placements = new HashSet<string>();

        /// <summary>
        /// This stub ignores appId and appKey and calls initSucess at once, on the caller's stack,
        /// and never calls initError, so initialisation can never fail here as it can with the real
        /// SDK.
        /// </summary>
        public static void init(string appId, string appKey, HippoSDKInitListenerProxy listener)
        {
            if (listener.initSucess != null) listener.initSucess();
        }

        public static void registCallBack()
        {
        }

        public static void initBannerAd(string[] ids) { Load("banner", ids); }
        public static void initInterstitialAd(string[] ids) { Load("interstitial", ids); }
        public static void initRewardedVideoAd(string[] ids) { Load("rewardedVideo", ids); }

        private static void Load(string adType, string[] ids)
        {
            foreach (string id in ids)
            {
                placements.Add(id);
                if (Fill) { if (callback_adload != null) callback_adload(adType, id); }
                else if (callback_error != null) callback_error(adType, "no fill");
            }
        }

        public static bool IsLoadedAd(string placementId)
        {
            return Fill && placements.Contains(placementId);
        }

        public static void showBannerAd(string placementId, string tag) { Debug.Log("Simpleton: banner shown " + placementId); }
        public static void hideBannerAd(string placementId) { Debug.Log("Simpleton: banner hidden " + placementId); }
        public static void showInterstitialAd(string placementId, string tag) { Show("interstitial", placementId, false); }
        public static void showVideoAd(string placementId, string tag) { Show("rewardedVideo", placementId, true); }

        private static void Show(string adType, string placementId, bool rewarded)
        {
            if (!IsLoadedAd(placementId))
            {
                if (callback_error != null) callback_error(adType, "no fill");
                return;
            }
            Debug.Log("Simpleton: " + adType + " shown " + placementId);
            if (rewarded && callback_reward != null) callback_reward(placementId);
            if (callback_closed != null) callback_closed(adType, placementId);
        }

        public static void AndroidLogE(string msg)
        {
            Debug.Log(msg);
        }
    }
}
