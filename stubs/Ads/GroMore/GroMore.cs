// Stand-in for the GroMore ad SDK (ByteDance.Union): rewarded video, feed and banner ads that load and play over the next frames, with callbacks on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public enum ABUAdnType { None, GroMore, GDT, KS }

    public static class ABUAdSDK
    {
        /// <summary>Set by a test: the next load or show reports an error through the SDK's error callback.</summary>
        public static bool FailNext;
        static AndroidJavaObject sManager;

        /// <summary>The SDK's ad manager on the phone's side (it hands out option objects).</summary>
        public static AndroidJavaObject GetAdManager() { return sManager ?? (sManager = new AndroidJavaObject("gromore.AdManager")); }

        internal static bool TakeFailure()
        {
            if (!FailNext) return false;
            FailNext = false;
            return true;
        }
    }

    public class ABUAdUnit
    {
        internal string CodeId, UserId, RewardName;
        internal int Width, Height, RewardAmount, AdCount = 1, AutoRefreshTime;

        public class Builder
        {
            readonly ABUAdUnit mUnit = new ABUAdUnit();
            public Builder SetCodeId(string codeId) { mUnit.CodeId = codeId; return this; }
            public Builder SetImageAcceptedSize(int width, int height) { mUnit.Width = width; mUnit.Height = height; return this; }
            public Builder SetRewardName(string name) { mUnit.RewardName = name; return this; }
            public Builder SetRewardAmount(int amount) { mUnit.RewardAmount = amount; return this; }
            public Builder SetUserID(string userId) { mUnit.UserId = userId; return this; }
            /// <summary>
            /// SetMediaExtra through SetAdmobNativeAdOptions keep nothing in this stub, so those
            /// options never reach a load as they would in the real SDK.
            /// </summary>
            public Builder SetMediaExtra(string extra) { return this; }
            public Builder SetExpressIfCan(bool express) { return this; }
            public Builder SetTTVideoOption(AndroidJavaObject option) { return this; }
            public Builder SetAdmobNativeAdOptions(AndroidJavaObject options) { return this; }
            public Builder SetAdCount(int count) { mUnit.AdCount = count; return this; }
            public Builder SetAutoRefreshTime(int seconds) { mUnit.AutoRefreshTime = seconds; return this; }
            public ABUAdUnit Build() { return mUnit; }
        }
    }

    public interface ABURewardVideoAdCallback
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(object ad);
        void OnRewardVideoAdCached();
    }

    public interface ABURewardAdInteractionCallback
    {
        void OnAdShow();
        void OnVideoComplete();
        void OnRewardVerify(bool rewardVerify);
        void OnAdClose();
        void OnAdShowFailed(int errcode, string errorMsg);
    }

    public class ABURewardVideoAd
    {
        /// <summary>The loaded ad that the next show plays.</summary>
        static ABUAdUnit sReady;

        public static void LoadRewardVideoAd(ABUAdUnit unit, ABURewardVideoAdCallback callback)
        {
            Debug.Log("GroMore: loading reward video " + unit.CodeId + " for user " + unit.UserId);
            if (ABUAdSDK.TakeFailure()) { AndroidPhone.Steps(() => callback.OnError(40000, "no ad to show")); return; }
            AndroidPhone.Steps(() => { sReady = unit; callback.OnRewardVideoAdLoad(new ABURewardVideoAd()); }, () => callback.OnRewardVideoAdCached());
        }

        public static void ShowRewardVideoAd(ABURewardAdInteractionCallback callback)
        {
            var unit = sReady;
            sReady = null;
            if (ABUAdSDK.TakeFailure() || unit == null) { AndroidPhone.Steps(() => callback.OnAdShowFailed(40001, "no loaded ad to show")); return; }
            Debug.Log("GroMore: showing reward video " + unit.CodeId + " (" + unit.RewardAmount + " x " + unit.RewardName + ")");
            // Every show reports OnRewardVerify(true), whereas the real SDK reports its own
            // verification result, which can be false.
            AndroidPhone.Steps(() => callback.OnAdShow(), () => callback.OnVideoComplete(), () => callback.OnRewardVerify(true), () => callback.OnAdClose());
        }

        /// <summary>
        /// These three are fixed values whatever ad was loaded. The real calls report the loaded
        /// ad's eCPM and network.
        /// </summary>
        public static string GetPreEcpm() { return "100"; }
        public static string GetAdNetworkRitId() { return "mediation"; }
        public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.GroMore; }
    }

    public interface ABUFeedAdListener
    {
        void OnError(int code, string message);
        void OnFeedAdLoad(AndroidJavaObject list, List<ABUNativeAd> nativeAds);
    }

    public interface ABUNativeAdInteractionCallback
    {
        void OnAdShow(int index);
        void OnRenderSuccess(float width, float height);
    }

    public class ABUNativeAd
    {
        readonly ABUAdUnit mUnit;
        ABUNativeAdInteractionCallback mCallback;
        ABUNativeAd(ABUAdUnit unit) { mUnit = unit; }

        public static void LoadNativeAd(ABUAdUnit unit, ABUFeedAdListener listener)
        {
            Debug.Log("GroMore: loading " + unit.AdCount + " feed ad(s) " + unit.CodeId);
            if (ABUAdSDK.TakeFailure()) { AndroidPhone.Steps(() => listener.OnError(40000, "no ad to show")); return; }
            var list = new AndroidJavaObject("java.util.ArrayList");
            var ads = new List<ABUNativeAd>();
            for (int i = 0; i < unit.AdCount; i++)
            {
                list.Call<bool>("add", new AndroidJavaObject("gromore.NativeAd"));
                ads.Add(new ABUNativeAd(unit));
            }
            AndroidPhone.Steps(() => listener.OnFeedAdLoad(list, ads));
        }

        public void SetAdInteractionListener(ABUNativeAdInteractionCallback callback) { mCallback = callback; }

        /// <summary>
        /// The type is ignored and x and y are only logged. Nothing is drawn, unlike the real SDK.
        /// </summary>
        public void ShowNativeAd(int type, float x, float y)
        {
            Debug.Log("GroMore: feed ad " + mUnit.CodeId + " shown at " + x + "," + y);
            AndroidPhone.Steps(() => mCallback?.OnRenderSuccess(mUnit.Width, mUnit.Height), () => mCallback?.OnAdShow(0));
        }
    }

    public interface ABUBannerAdCallback
    {
        void OnError(int code, string message);
        void OnBannerAdLoad(ABUBannerAd ad);
    }

    public interface ABUBannerAdInteractionCallback
    {
        void OnAdShow();
        void OnAdDismiss();
    }

    public class ABUBannerAd
    {
        /// <summary>The banner on the screen and its callback, until destroyed; a destroy also stops a banner still loading.</summary>
        static ABUBannerAdInteractionCallback sShown;
        static int sLoads;

        public static void LoadBannerAd(ABUAdUnit unit, ABUBannerAdCallback callback, ABUBannerAdInteractionCallback interaction)
        {
            // AutoRefreshTime is only logged here, and the banner never refreshes.
            Debug.Log("GroMore: banner " + unit.CodeId + " " + unit.Width + "x" + unit.Height + ", refresh every " + unit.AutoRefreshTime + " s");
            if (ABUAdSDK.TakeFailure()) { AndroidPhone.Steps(() => callback.OnError(40000, "no ad to show")); return; }
            var ad = new ABUBannerAd();
            int load = ++sLoads;
            AndroidPhone.Steps(() => callback.OnBannerAdLoad(ad), () => { if (load != sLoads) return; sShown = interaction; interaction.OnAdShow(); });
        }

        public static void destroyBannerAd()
        {
            var shown = sShown;
            sShown = null;
            sLoads++;
            if (shown != null) AndroidPhone.Steps(() => shown.OnAdDismiss());
        }

        public static string GetPreEcpm() { return "100"; }
        public static string GetAdNetworkRitId() { return "mediation"; }
        public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.GroMore; }
    }
}
