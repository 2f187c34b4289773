/*
 * Runs a rewarded video flow for the GroMore platform on top of AdsReward, with a second path for
 * native feed ads. ShowRewardAd starts a load if nothing is cached. When the SDK reports the video
 * cached, RewardVideoAdListener sets the static rewardVideoAdLoadSuccess flag and calls
 * ShowRewardAd again, which now shows the ad. Show-time callbacks do no work of their own: they
 * publish EventAds messages through TypeEventSystem. The handler registered in the constructor
 * picks out GroMore events and passes rewards, clicks and errors to the base class and to
 * WebCenter. The cached flag is static, so every instance shares it.
 */
using System.Collections.Generic;
using ByteDance.Union;
using QFramework;
using UnityEngine;

public class GroMore_Reward : AdsReward
{
    private bool nativeAdExpressed = false;
    private AndroidJavaObject mNativeAd;

    private AndroidJavaObject mAdManager;

    private ABUNativeAd nativeAd;
    private ABUNativeAd expressNativeAd;

    static bool rewardVideoAdLoadSuccess = false;

    public GroMore_Reward(string id) : base(id)
    {
        // Every instance registers, and the handler receives every EventAds sent through the
        // static TypeEventSystem, not only those from this instance's ads. That is why it filters
        // on platform.
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
    }

    private void EventAdsOnReward(EventAds ea)
    {
        // The checks are independent ifs, so an event with several flags set runs every matching
        // branch. Events that carry only OnClose match none of them.
        if (ea.OnReward && (int)FromAdsPlatForm.GroMore == ea.platform)
        {
            DelOnReward(ea.IdAndroid);
        }

        if (ea.OnClick && (int)FromAdsPlatForm.GroMore == ea.platform)
        {
            WebCenter.ReqAdsClick((int)FromAdsPlatForm.GroMore, ea.IdAndroid, ea.NumClick);
        }

        if (ea.OnError && (int)FromAdsPlatForm.GroMore == ea.platform)
        {
            WebCenter.ReqAdsPush((int)FromAdsPlatForm.GroMore, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }     
        if (ea.OnShow && (int)FromAdsPlatForm.GroMore == ea.platform)
        {
            WebCenter.ReqAdsPush((int)FromAdsPlatForm.GroMore, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
    }

    public void LoadRewardAd(string unitID, bool getExpress)
    {
        // The unit id is sent both as the code id and as media extra, and the user token as the
        // user id. The reward amount is 1 and the accepted size is a fixed 1080x1920.
        ABURewardVideoAd.LoadRewardVideoAd(
            new ABUAdUnit.Builder()
                .SetCodeId(unitID)
                .SetImageAcceptedSize(1080, 1920)
                .SetRewardName("激励视频")
                .SetRewardAmount(1)
                .SetUserID(WebUtil.user_token)
                .SetMediaExtra(unitID)
                .SetExpressIfCan(getExpress)
                .SetTTVideoOption(getRewardVideoTTVideoOption())
                .Build(),
            new RewardVideoAdListener(this)
        );
    }

    public void ShowRewardAd()
    {
        // The click counter is reset on every call, so a close reports only the bar clicks made
        // during this showing.
        IsShowOnce = 0;
        if (!rewardVideoAdLoadSuccess)
        {
            string message = "请先加载广告或等广告加载完成";
            Debug.Log("<Unity Log>..." + message + "--" + IdAndroid);
            // Starts a non-express load. When it finishes, OnRewardVideoAdCached calls this method
            // again and the else branch shows the ad, so one call both loads and shows.
            LoadRewardAd(IdAndroid, false);
        }
        else
        {
            ABURewardVideoAd.ShowRewardVideoAd(new RewardAdInteractionListener(this));
            // Because the flag is cleared as soon as the ad is shown, the next call loads a new ad
            // and does not replay this one.
            rewardVideoAdLoadSuccess = false;
        }
    }

    private AndroidJavaObject getRewardVideoTTVideoOption()
    {
        // mAdManager is fetched once and then reused by this getter and the two option getters
        // below it.
        if (mAdManager == null)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }

        return mAdManager.Call<AndroidJavaObject>("getRewardTTVideoOption");
    }




    /// <summary>
    /// Requests one non-express native ad for AdsID at 900x1200. FeedAdListener shows it as soon as
    /// it loads.
    /// </summary>
    public void LoadNormalNativeAd()
    {
        ABUNativeAd.LoadNativeAd(new ABUAdUnit.Builder()
                .SetCodeId(AdsID)
                .SetAdmobNativeAdOptions(getAdmobNativeAdOptions())
                .SetTTVideoOption(getFullVideoOrFeedTTVideoOption(false, false))
                .SetExpressIfCan(false)
                .SetImageAcceptedSize(900, 1200)
                .SetAdCount(1)
            .Build(),
            new FeedAdListener(this));
        nativeAdExpressed = false;
    }


    //admob 模板预留
    private AndroidJavaObject getAdmobNativeAdOptions()
    {
        if (mAdManager == null)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }

        return mAdManager.Call<AndroidJavaObject>("getAdmobNativeAdOptions");
    }
    private AndroidJavaObject getFullVideoOrFeedTTVideoOption(bool useExpress2IfCanForGDT, bool muted)
    {
        if (mAdManager == null)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }

        // Both flags go straight to the Java-side getTTVideoOption. LoadNormalNativeAd passes
        // false for both.
        return mAdManager.Call<AndroidJavaObject>("getTTVideoOption", useExpress2IfCanForGDT, muted);
    }


    private class RewardAdInteractionListener : ABURewardAdInteractionCallback
    {
        private GroMore_Reward example;

        public RewardAdInteractionListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnViewRenderFail(int code, string message)
        {
            string tipStr = "code : " + code + "--message = " + message;
        }

        public void OnRewardVerifyFail()
        {
            Debug.Log("<Unity Log>...OnRewardVerifyFail");
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...expressRewardAd show");
            // The flag is cleared again once the ad is actually on screen.
            rewardVideoAdLoadSuccess = false;
            string ecpm = ABURewardVideoAd.GetPreEcpm();
            string adnRitId = ABURewardVideoAd.GetAdNetworkRitId();
            ABUAdnType adnType = ABURewardVideoAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best RewardVideoAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + adnRitId);
        }

        public void OnAdVideoBarClick()
        {
            Debug.Log("<Unity Log>...expressRewardAd bar click");
            // Counts bar clicks for the current showing. OnAdClose reads the count.
            example.IsShowOnce++;
        }

        public void OnAdClose()
        {
            Debug.Log("<Unity Log>...expressRewardAd close");
            rewardVideoAdLoadSuccess = false;

            // Every close sends OnClose. If two bar clicks were made, a second event follows with
            // OnClick and NumClick = 2, and EventAdsOnReward reports it through
            // WebCenter.ReqAdsClick. With zero clicks, no click event is sent.
            TypeEventSystem.Send(new EventAds() { OnClose = true, platform = (int)FromAdsPlatForm.GroMore, IdAndroid = example.AdsID });


            if (example.IsShowOnce>0)
            {
                TypeEventSystem.Send(new EventAds() { OnClick = true, platform = (int)FromAdsPlatForm.GroMore, IdAndroid = example.AdsID, NumClick = example.IsShowOnce });
            }
        }

        public void OnVideoComplete()
        {
            Debug.Log("<Unity Log>...expressRewardAd complete");
        }
        public void OnVideoError(int errCode, string errMsg)
        {
            Debug.LogError($" < Unity Log > ...play error code:{errCode},errMsg:{errMsg}");
        }

        public void OnRewardVerify(bool rewardVerify)
        {
            string tipStr = "verify:" + rewardVerify;
            Debug.Log("<Unity Log>..." + tipStr);

            // Only a verified reward publishes OnReward, which leads to DelOnReward. A failed
            // verification is only logged.
            if (!rewardVerify)
            {
                return;
            }

            TypeEventSystem.Send(new EventAds() { OnReward = true, platform = (int)FromAdsPlatForm.GroMore, IdAndroid = example.AdsID });
        }

        public void OnSkippedVideo()
        {
            string tipStr = "expressrewardAd OnSkippedVideo for Android";
            Debug.Log("<Unity Log>..." + tipStr);
        }


        public void OnWaterfallRitFillFail(string fillFailMessageInfo)
        {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);

            // Published as an error with only MsgError set, so MsgCode keeps its default when
            // ReqAdsPush reports it.
            TypeEventSystem.Send(new EventAds() { OnError = true, platform = (int)FromAdsPlatForm.GroMore, IdAndroid = example.AdsID, MsgError = fillFailMessageInfo });
        }

        public void OnAdShowFailed(int errcode, string errorMsg)
        {
            Debug.Log("<Unity Log>...OnAdShowFailed Errcode:" + errcode + ", errMsg:" + errorMsg);
        }


    }

    private class RewardVideoAdListener : ABURewardVideoAdCallback
    {
        private GroMore_Reward example;

        public RewardVideoAdListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string tipStr = "OnRewardVideoAdLoadError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + tipStr);

            // A load failure is reported with its numeric code turned into a string. The handler
            // then calls ReqAdsPush and DelOnError.
            TypeEventSystem.Send(new EventAds() { OnError = true, platform = (int)FromAdsPlatForm.GroMore, IdAndroid = example.AdsID,MsgError = message,MsgCode = code.ToString() });
        }

        public void OnRewardVideoAdLoad(object ad)
        {
            Debug.Log("<Unity Log>...OnRewardVideoAdLoad");
        }

        public void OnRewardVideoAdCached()
        {
            Debug.Log("<Unity Log>...OnRewardVideoCached");
            // The flag has to be set before ShowRewardAd is called, or that call would start
            // another load instead of showing the cached ad.
            rewardVideoAdLoadSuccess = true;
            example.ShowRewardAd();
        }
    }




    private class FeedAdListener : ABUFeedAdListener
    {
        private GroMore_Reward example;

        public FeedAdListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string tipStr = "NativeAd OnError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + tipStr);
        }

        public void OnFeedAdLoad(AndroidJavaObject list, List<ABUNativeAd> nativeAds)
        {
            string tipStr = "NativeAd onSuccess : ";
            Debug.LogError("<Unity Log>..." + tipStr);

            int size = list.Call<int>("size");
            Debug.Log("OnFeedAdLoad size " + size);

            // Only the first ad is used. Its Java object goes into mNativeAd, it gets an
            // interaction callback, and it is shown at index 0 and position 0,0. An empty list
            // does nothing.
            if (size > 0)
            {

                example.mNativeAd = list.Call<AndroidJavaObject>("get", 0);

                ABUNativeAd nativeAd = nativeAds[0];

                nativeAd.SetAdInteractionListener(new NativeAdInteractionCallback(example));

                nativeAd.ShowNativeAd(0, 0f, 0f);
            }
        }
        public void OnWaterfallRitFillFail(string fillFailMessageInfo)
        {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }
    }

    private class NativeAdInteractionCallback : ABUNativeAdInteractionCallback
    {
        private GroMore_Reward example;

        public NativeAdInteractionCallback(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnAdClicked(int index)
        {
            string tipStr = "OnAdClicked";
            Debug.LogError("<Unity Log>..." + tipStr);
        }

        public void OnAdShow(int index)
        {
            string tipStr = "OnAdShow";
            Debug.LogError("<Unity Log>..." + tipStr);
            // Both native ad references are cleared when the ad is shown and again when it is
            // dismissed.
            example.nativeAd = null;
            example.expressNativeAd = null;
        }

        public void OnAdDismiss(int index)
        {
            string tipStr = "OnAdDismiss";
            Debug.LogError("<Unity Log>..." + tipStr);
            example.nativeAd = null;
            example.expressNativeAd = null;
        }

        public void OnRenderFail(string msg, int code)
        {
            string tipStr = "OnRenderFail";
            Debug.LogError("<Unity Log>..." + tipStr);
        }

        public void OnRenderSuccess(float width, float height)
        {
            string tipStr = "OnRenderSuccess";
            Debug.LogError("<Unity Log>..." + tipStr);
        }
    }
}
