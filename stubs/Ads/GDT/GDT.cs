// Stand-in for the GDT ad SDK (Tencent.GDT): rewarded video, splash and banner ads that load and play over the next frames, with listener callbacks on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tencent.GDT
{
    public static class GDTSDKManager
    {
        /// <summary>Set by a test: the next load or show reports an error through the listener's OnError.</summary>
        public static bool FailNext;

        public static void Init(string appId) { Debug.Log("GDT: initialised for app " + appId); }

        /// <summary>Takes the failure that a test asked for, if any.</summary>
        internal static AdError TakeFailure()
        {
            if (!FailNext) return null;
            FailNext = false;
            return new AdError(5004, "no ad to show");
        }
    }

    public static class GDTAction
    {
        public static void Init(string userActionSetId, string appSecretKey) { Debug.Log("GDT: action reporting for set " + userActionSetId); }
        public static void LogAction(string actionType) { Debug.Log("GDT: action " + actionType); }
    }

    public class DataDetector
    {
        public void Report(string eventName, Dictionary<string, string> eventParams)
        {
            var parts = new List<string>();
            foreach (var p in eventParams) parts.Add(p.Key + "=" + p.Value);
            Debug.Log("GDT: event " + eventName + " {" + string.Join(", ", parts) + "}");
        }
    }

    public static class AndroidJniHelper
    {
        public static AndroidJavaObject GetAndroidActivity() { return AndroidPhone.CurrentActivity; }
    }

    public class AdError
    {
        readonly int mCode;
        readonly string mMessage;
        internal AdError(int code, string message) { mCode = code; mMessage = message; }
        public int GetErrorCode() { return mCode; }
        public string GetErrorMsg() { return mMessage; }
    }

    public interface IRewardVideoAdListener
    {
        void OnAdLoaded();
        void OnVideoCached();
        void OnAdShown();
        void OnAdExposured();
        void OnRewarded(Dictionary<string, string> rewardData);
        void OnVideoCompleted();
        void OnAdClosed();
        void OnError(AdError error);
    }

    public class RewardVideoAd
    {
        readonly string mPosId;
        IRewardVideoAdListener mListener;
        string mUserId, mCustomData;
        bool mLoaded, mShown;

        public RewardVideoAd(string posId) { mPosId = posId; }
        public void SetListener(IRewardVideoAdListener listener) { mListener = listener; }
        /// <summary>
        /// Muting is ignored in this stub, whereas the real SDK mutes the video's sound.
        /// </summary>
        public void SetVideoMuted(bool muted) { }
        public void SetServerSideVerificationOptions(string userId, string customData) { mUserId = userId; mCustomData = customData; }
        /// <summary>
        /// Gives a fixed 100 once loaded, where the real SDK reports the loaded ad's own eCPM.
        /// </summary>
        public int GetECPM() { return mLoaded ? 100 : -1; }
        public string GetECPMLevel() { return mLoaded ? "A" : ""; }

        public void LoadAd()
        {
            Debug.Log("GDT: loading reward video " + mPosId);
            var error = GDTSDKManager.TakeFailure();
            // Nothing is fetched from a network here. A load succeeds a few frames later unless
            // FailNext was set.
            if (error != null) { AndroidPhone.Steps(() => mListener?.OnError(error)); return; }
            AndroidPhone.Steps(() => { mLoaded = true; mListener?.OnAdLoaded(); }, () => mListener?.OnVideoCached());
        }

        public void ShowAD()
        {
            var error = GDTSDKManager.TakeFailure() ?? (!mLoaded || mShown ? new AdError(4014, "ad not loaded or already shown") : null);
            if (error != null) { AndroidPhone.Steps(() => mListener?.OnError(error)); return; }
            mShown = true;
            var reward = new Dictionary<string, string> { ["transId"] = Guid.NewGuid().ToString("N"), ["userId"] = mUserId ?? "", ["customData"] = mCustomData ?? "" };
            AndroidPhone.Steps(
                () => mListener?.OnAdShown(),
                () => mListener?.OnAdExposured(),
                () => mListener?.OnVideoCompleted(),
                () => mListener?.OnRewarded(reward),
                () => mListener?.OnAdClosed());
        }
    }

    public interface ISplashAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdShown();
        void OnAdClosed();
        void OnAdTick(long leftTime);
    }

    public class SplashAd
    {
        readonly string mPosId;
        ISplashAdListener mListener;
        bool mLoaded;

        public SplashAd(string posId) { mPosId = posId; }
        public void SetListener(ISplashAdListener listener) { mListener = listener; }
        /// <summary>
        /// Both setters are ignored here, so the fetch delay and the developer logo have no effect,
        /// unlike in the real SDK.
        /// </summary>
        public void SetFetchDelay(int milliseconds) { }
        public void SetDeveloperLogo(string base64Png) { }
        /// <summary>
        /// Preload only logs, and nothing is cached for LoadFullScreenAd.
        /// </summary>
        public void Preload() { Debug.Log("GDT: splash " + mPosId + " preloaded"); }
        public int GetECPM() { return mLoaded ? 100 : -1; }
        public string GetECPMLevel() { return mLoaded ? "A" : ""; }

        public void LoadFullScreenAd()
        {
            Debug.Log("GDT: loading splash " + mPosId);
            var error = GDTSDKManager.TakeFailure();
            if (error != null) { AndroidPhone.Steps(() => mListener?.OnError(error)); return; }
            AndroidPhone.Steps(() => { mLoaded = true; mListener?.OnAdLoaded(); });
        }

        public void ShowFullScreenAd(AndroidJavaObject container)
        {
            var error = GDTSDKManager.TakeFailure() ?? (mLoaded ? null : new AdError(4014, "ad not loaded"));
            if (error != null) { AndroidPhone.Steps(() => mListener?.OnError(error)); return; }
            mLoaded = false;
            // The container is ignored and nothing is drawn. The countdown is three fixed ticks
            // two frames apart, not the real SDK's ticks in real time.
            AndroidPhone.Steps(
                () => mListener?.OnAdShown(),
                () => mListener?.OnAdExposured(),
                () => mListener?.OnAdTick(2000),
                () => mListener?.OnAdTick(1000),
                () => mListener?.OnAdTick(0),
                () => mListener?.OnAdClosed());
        }
    }

    public interface IUnifiedBannerAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdClosed();
    }

    public class UnifiedBannerAd
    {
        readonly string mPosId;
        /// <summary>The game's AdSize (its width and height fields), which lives in the game's own code.</summary>
        readonly object mSize;
        readonly AndroidJavaObject mView = new AndroidJavaObject("android.widget.FrameLayout");
        IUnifiedBannerAdListener mListener;
        bool mOpen;

        public UnifiedBannerAd(string posId, object size) { mPosId = posId; mSize = size; }
        public void SetListener(IUnifiedBannerAdListener listener) { mListener = listener; }
        public AndroidJavaObject GetAndroidNativeView() { return mView; }

        public void LoadAndShowAd()
        {
            Debug.Log("GDT: banner " + mPosId + " " + Field("width") + "x" + Field("height"));
            var error = GDTSDKManager.TakeFailure();
            if (error != null) { AndroidPhone.Steps(() => mListener?.OnError(error)); return; }
            mOpen = true;
            AndroidPhone.Steps(() => mListener?.OnAdLoaded(), () => { if (mOpen) mListener?.OnAdExposured(); });
        }

        object Field(string name) { return mSize?.GetType().GetField(name)?.GetValue(mSize); }

        public void CloseAd()
        {
            if (!mOpen) return;
            mOpen = false;
            AndroidPhone.Steps(() => mListener?.OnAdClosed());
        }
    }
}
