/*
 * Routes every rewarded-ad request to one platform chosen by AdsTypeReward. InitAds fills the
 * position-by-platform id table from the server's init data. Each position overload funnels
 * through the int overload into the string overload, which reuses or creates one AdsReward per
 * platform, stores the callbacks on it and starts that platform's show or load. The wait panel
 * opens first and is closed by AdsReward when the SDK reports back, or abandoned through
 * SetOffTimeTrue on timeout. Banner calls go to the GDT sample banner when GDT is selected and to
 * the GroMore banner otherwise.
 */
using System;
using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 广告管理: 按 AdsTypeReward 选择平台, 按广告位取广告 id, 展示激励, 横幅, 开屏广告
/// </summary>
public class AdsMgr : Singleton<AdsMgr>
{
    /// <summary>
    /// 广告加载超时, 由 UiAdsWaite 设置, 打开 UiAdsWaite 时清除
    /// </summary>
    public static bool IsOffTime;

    /// <summary>
    /// 激励广告平台 (FromAdsPlatForm)
    /// </summary>
    public int AdsTypeReward = (int)FromAdsPlatForm.GDT;

    /// <summary>
    /// [广告位, 平台] 的广告 id
    /// </summary>
    public string[,] IdReward = new string[20, 5];

    /// <summary>
    /// 每个平台一个激励广告对象 (它们都收到每个 EventAds, 多个同平台对象会重复上报)
    /// </summary>
    readonly Dictionary<int, AdsReward> mRewards = new Dictionary<int, AdsReward>();
    /// <summary>
    /// The reward object used by the latest ShowAdsForReward, through which SetOffTimeTrue cancels;
    /// it stays null until the first show.
    /// </summary>
    AdsReward mCurrent;
    GroMore_Banner mBanner = new GroMore_Banner();

    private AdsMgr()
    {
    }

    public void InitAds(InfoInitParams info)
    {
        foreach (var ads in info.data.ads)
        {
            // pos and type must parse as integers within 0..19 and 0..4, otherwise int.Parse or
            // the array index throws; a later entry with the same pair overwrites the earlier one.
            IdReward[int.Parse(ads.pos), int.Parse(ads.type)] = ads.val;
        }
        PlatformInit();
    }

    public void PlatformInit()
    {
        Singleton<UnionExample>.Instance.InitSDK();
    }

    public void ShowAdsForReward(int pos, Action<string> onReward, IBtn btn = null, CallBack onError = null)
    {
        // Reads the id column of the current platform, e.g. AdsPos.RewardSale (8) with GDT (3)
        // reads IdReward[8, 3]; a slot the server never filled yields null.
        ShowAdsForReward(IdReward[pos, AdsTypeReward], onReward, btn, onError);
    }

    public void ShowAdsForReward(AdsPos pos, Action<string> onReward, IBtn btn = null, CallBack onError = null)
    {
        ShowAdsForReward((int)pos, onReward, btn, onError);
    }

    public void ShowAdsForReward(EADsLocation pos, Action<string> onReward, IBtn btn = null, CallBack onError = null)
    {
        ShowAdsForReward((int)pos, onReward, btn, onError);
    }

    public void ShowAdsForReward(Youmi_Id pos, Action<string> onReward, IBtn btn = null, CallBack onError = null)
    {
        ShowAdsForReward((int)pos, onReward, btn, onError);
    }

    /// <summary>
    /// 按广告 id 展示, 看完回调 onReward(广告 id), 失败还回按钮并回调 onError
    /// </summary>
    public void ShowAdsForReward(string adsId, Action<string> onReward, IBtn btn = null, CallBack onError = null)
    {
        UIKit.OpenPanel<UiAdsWaite>(UILevel.PopUI);
        // Only the first request per platform constructs the object with that id; later requests
        // reuse it and overwrite AdsID below, so DelOnReward's id check follows the latest id.
        if (!mRewards.TryGetValue(AdsTypeReward, out mCurrent))
        {
            switch ((FromAdsPlatForm)AdsTypeReward)
            {
                case FromAdsPlatForm.GroMore:
                    mCurrent = new GroMore_Reward(adsId);
                    break;
                case FromAdsPlatForm.Kuais:
                    mCurrent = new KS_Ads_Reward(adsId);
                    break;
                default:
                    mCurrent = new RewardVideo(adsId);
                    break;
            }
            mRewards.Add(AdsTypeReward, mCurrent);
        }
        mCurrent.AdsID = adsId;
        // Replaces any callbacks still waiting from an earlier request on this platform.
        mCurrent.SetCallBack(onReward, btn, onError);
        switch (mCurrent)
        {
            case GroMore_Reward groMore:
                groMore.ShowRewardAd();
                break;
            case KS_Ads_Reward _:
                MonoSingleton<BridgeAndroid>.Instance.ShowKsRewardVideo(adsId);
                break;
            case RewardVideo video:
                // 展示过的广告不能再展示, 每次重新加载, 缓存好后自动展示
                video.LoadRewardVideoAd();
                break;
        }
    }

    /// <summary>
    /// 加载超时: 放弃本次广告, 还回按钮
    /// </summary>
    public void SetOffTimeTrue()
    {
        // Set before DelOnError so that its HideWaite returns early and the wait panel is left to
        // handle the timeout itself.
        IsOffTime = true;
        mCurrent?.DelOnError();
    }

    /// <summary>
    /// 按 WeightShowMustClose[type] 的概率 (百分比) 强制展示一次广告
    /// </summary>
    public void ShowMustClose(int type)
    {
        // The int overload of Random.Range returns 0..99, so a weight of 30 passes 30 times in
        // 100, 100 or more always passes and 0 or less never does; type also serves as the ad
        // position.
        if (UnityEngine.Random.Range(0, 100) < DataMng.mGlobalParams.data.WeightShowMustClose[type])
        {
            ShowAdsForReward(type, id => { });
        }
    }

    public void ShowBanner()
    {
        if (AdsTypeReward == (int)FromAdsPlatForm.GDT)
        {
            Singleton<BannerExample>.Instance.LoadAndShowBanner();
        }
        else
        {
            mBanner.LoadBannerAd();
        }
    }

    public void HideBanner()
    {
        if (AdsTypeReward == (int)FromAdsPlatForm.GDT)
        {
            Singleton<BannerExample>.Instance.CloseBannerAdView();
        }
        else
        {
            mBanner.HideBannerAd();
        }
    }

    /// <summary>
    /// 加载开屏广告, 1 秒后展示 (未加载完成则不展示)
    /// </summary>
    public void ShowSplashAd()
    {
        Singleton<SplashExample>.Instance.LoadSplash();
        // The delay is in milliseconds of game time, so a zero time scale postpones the show.
        MonoSingleton<CL.TimeUtil>.Instance.AddSchedule(Singleton<SplashExample>.Instance.ShowSplashAd, 1000);
    }
}
