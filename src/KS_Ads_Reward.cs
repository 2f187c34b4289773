/*
 * Connects the Kuais platform's ad events to AdsReward. The constructor subscribes to EventAds.
 * The handler ignores other platforms and passes rewards to DelOnReward, clicks to
 * WebCenter.ReqAdsClick, and errors to WebCenter.ReqAdsPush followed by DelOnError.
 */
using KsAd;
using Newtonsoft.Json;
using UnityEngine;
using DG.Tweening;
using QFramework;
using UnityEngine.UI;

public class KS_Ads_Reward : AdsReward
{
    public KS_Ads_Reward(string id) : base(id)
    {
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
    }

    private void EventAdsOnReward(EventAds ea)
    {
        if (ea.OnReward && (int)FromAdsPlatForm.Kuais == ea.platform)
        {
            DelOnReward(ea.IdAndroid);
        }

        if (ea.OnClick && (int)FromAdsPlatForm.Kuais == ea.platform)
        {
            WebCenter.ReqAdsClick((int)FromAdsPlatForm.Kuais, ea.IdAndroid, ea.NumClick);
        }

        if (ea.OnError && (int)FromAdsPlatForm.Kuais == ea.platform)
        {
            WebCenter.ReqAdsPush((int)FromAdsPlatForm.Kuais, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
    }
}
