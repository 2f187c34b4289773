/*
 * Holds one pending rewarded-ad request: SetCallBack records the reward callback, button and error
 * callback, and whichever of DelOnReward or DelOnError runs first consumes the request, because
 * both treat a null mOnReward as nothing pending.
 */
using System;
using QFramework;
using QFramework.Example;

/// <summary>
/// 一个激励广告位: 展示时记下回调和按钮, 奖励时回调, 出错时还回按钮
/// </summary>
public class AdsReward
{
    public string AdsID;
    /// <summary>
    /// 同 AdsID
    /// </summary>
    public string IdAndroid
    {
        get { return AdsID; }
    }

    /// <summary>
    /// 本次展示的点击次数
    /// </summary>
    public int IsShowOnce;

    Action<string> mOnReward;
    IBtn mBtn;
    CallBack mOnError;

    public AdsReward(string id)
    {
        AdsID = id;
    }

    public void SetCallBack(Action<string> onReward, IBtn btn, CallBack onError)
    {
        mOnReward = onReward;
        mBtn = btn;
        mOnError = onError;
    }

    public void DelOnReward(string id)
    {
        if (id != AdsID || mOnReward == null)
        {
            return;
        }
        var onReward = mOnReward;
        // Cleared before the callback so a repeated reward event or a later error for the same
        // show is ignored.
        mOnReward = null;
        HideWaite();
        onReward(id);
    }

    public void DelOnError()
    {
        if (mOnReward == null)
        {
            return;
        }
        mOnReward = null;
        // Only the error path re-enables the button; on success the code that owns the reward
        // callback does it.
        mBtn?.SetEnable(true);
        HideWaite();
        mOnError?.Invoke();
    }

    /// <summary>
    /// 隐藏等待界面并取消它的超时; 超时时由界面自己提示"广告加载失败"后隐藏
    /// </summary>
    static void HideWaite()
    {
        if (AdsMgr.IsOffTime)
        {
            return;
        }
        var panel = UIKit.GetPanel<UiAdsWaite>();
        if (panel != null)
        {
            panel.CancelInvoke();
        }
        UIKit.HidePanel<UiAdsWaite>();
    }
}
