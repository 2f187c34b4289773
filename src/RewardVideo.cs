/*
 * Wraps one rewarded-video ad slot: each load builds a fresh ad with a listener bound to this
 * instance. The listener records readiness, shows the video once it is cached, and broadcasts
 * reward, close, click and error callbacks as platform-1 EventAds. The constructor subscribes a
 * handler to those broadcasts that forwards them to reporting calls and base-class handlers. A
 * show requested before loading finishes starts a load instead, and the cached callback then
 * retries it.
 */
using System;
using System.Collections.Generic;
using QFramework;
using Tencent.GDT;
using ToastPlugin;
using UnityEngine;

/// <summary>
/// 激励广告
/// </summary>
public class RewardVideo : AdsReward
{
    /// <summary>
    /// Replaced on each load and nulled on error or off-time, which sends the next show down the
    /// reload path.
    /// </summary>
    private RewardVideoAd rewardVideoAd;
    /// <summary>
    /// Per instance, so a load finishing for one slot marks only that slot ready.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Inverted into the mute setting on each load: true means the video plays with sound.
    /// </summary>
    private bool volumeOn = true;
    public RewardVideo(string id) : base(id)
    {
        // Every constructed instance registers its own handler, so a broadcast from any instance
        // reaches all of them.
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
    }

    /// <summary>
    /// Acts only on platform-1 events and passes on the id carried by the event, not this
    /// instance's; each flag is checked separately, so several can fire.
    /// </summary>
    void EventAdsOnReward(EventAds ea)
    {
        if (ea.OnReward && (1 == ea.platform))
        {
            DelOnReward(ea.IdAndroid);
        }

        if (ea.OnClick && (1 == ea.platform))
        {
            WebCenter.ReqAdsClick(3, ea.IdAndroid, ea.NumClick);
        }

        if (ea.OnError && (1 == ea.platform))
        {
            WebCenter.ReqAdsPush(3, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
        if (ea.OnShow && (1 == ea.platform))
        {
            WebCenter.ReqAdsPush(3, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
    }

    public void LoadRewardVideoAd()
    {
        // Cleared before the new ad exists, so a show arriving before OnAdLoaded takes the waiting
        // path.
        isLoaded = false;
        rewardVideoAd = new RewardVideoAd(AdsID);
        rewardVideoAd.SetListener(new
            ExampleRewardVideoADListener(this));
        rewardVideoAd.SetVideoMuted(!volumeOn);
        // Supplies the user token and an empty string for server-side verification.
        rewardVideoAd.SetServerSideVerificationOptions(WebUtil.user_token, "");
        rewardVideoAd.LoadAd();
    }

    public void ShowRewardVideoAd()
    {
        if (AdsMgr.IsOffTime)
        {
            rewardVideoAd = null;
            return;
        }
        if (rewardVideoAd == null || !isLoaded)
        {
            String tip = "请先加载广告";
            // The load-first tip survives only when the ad is null yet isLoaded is still true,
            // e.g. after OnError cleared a loaded ad.
            if (!isLoaded)
            {
                tip = "等待广告加载完成";
            }
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
            // Starting a load here lets OnVideoCached call back into this method once the video is
            // ready.
            LoadRewardVideoAd();
            return;
        }
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm=" + rewardVideoAd.GetECPM());
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm level=" + rewardVideoAd.GetECPMLevel());
        rewardVideoAd.ShowAD();
        // Cleared after ShowAD so the same ad is not shown twice; the next show triggers a new
        // load.
        isLoaded = false;
    }

    private sealed class ExampleRewardVideoADListener : IRewardVideoAdListener
    {
        private RewardVideo mRewardVideo;
        public ExampleRewardVideoADListener(RewardVideo video)
        {
            mRewardVideo = video;
        }

        /// <summary>
        /// Sets only the owning instance's flag; showing waits until OnVideoCached.
        /// </summary>
        public void OnAdLoaded()
        {
            mRewardVideo.isLoaded = true;
            String tip = "OnAdLoaded";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
        }

        public void OnVideoCached()
        {
            String tip = "OnVideoCached";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
            // Each cached video is shown right away, which completes a show request that had to
            // load first.
            mRewardVideo.ShowRewardVideoAd();
        }

        public void OnAdShown()
        {
            String tip = "OnAdShown";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
        }

        public void OnAdExposured()
        {
            String tip = "OnAdExposured";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
        }

        public void OnRewarded(Dictionary<string, string> rewardData)
        {
            String tip = "OnRewarded";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
            foreach (KeyValuePair<String, String> entry in rewardData)
            {
                Debug.unityLogger.Log(Constants.tagForLog, entry.Key + "=" + entry.Value);
            }

            TypeEventSystem.Send<EventAds>(new EventAds() { OnReward = true, platform = 1, IdAndroid = mRewardVideo.AdsID });
        }
        
        public void OnAdClicked()
        {
            String tip = "OnAdClicked";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
            mRewardVideo.IsShowOnce++;
        }

        public void OnVideoCompleted()
        {
            String tip = "OnVideoCompleted";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
        }

        public void OnAdClosed()
        {
            String tip = "OnAdClosed";
            ToastHelper.ShowToast(tip, false);
            Debug.unityLogger.Log(Constants.tagForLog, tip);
        
            TypeEventSystem.Send<EventAds>(new EventAds() { OnClose = true, platform = 1, IdAndroid = mRewardVideo.AdsID });
            // Click reporting is deferred to close, so three clicks during one showing yield one
            // OnClick event with NumClick 3.
            if (mRewardVideo.IsShowOnce > 0) {
                TypeEventSystem.Send<EventAds>(new EventAds() { OnClick = true, platform = 1, IdAndroid = mRewardVideo.AdsID, NumClick = mRewardVideo.IsShowOnce });
            }
        }

        public void OnError(AdError error)
        {
            int errorCode = error.GetErrorCode();
            String errorMsg = error.GetErrorMsg();
            string msg = "OnError" + errorMsg;
            // Dropping the ad without touching isLoaded means a later show may take the load-first
            // path.
            mRewardVideo.rewardVideoAd = null;
            ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            TypeEventSystem.Send<EventAds>(new EventAds()
            {
                OnError = true,
                platform = 1,
                IdAndroid = mRewardVideo.AdsID,
                MsgError = errorMsg,
                MsgCode = errorCode.ToString()
            });
        }
    }
}
