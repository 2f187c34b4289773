/*
 * View model for the double-income popup. ShopDoubleGet and ShowCoinMult each check a daily count
 * and the time left on the doubling, then push UiDoubleGet and fill its two texts. They differ
 * only in which count they test. After the reward ad, the popup closes, the success tip opens, one
 * coin-multiple use is spent and TimeDouble is extended.
 */
using UnityEngine;
using QFramework;
using QFramework.Example;

namespace QFramework.Example
{
public class VmDoubleGet : VmBase
{
    //翻倍收益时间
    public VmString TxtDoubleMlt = new();
    public VmString TxtDoubleTime = new();

    //观看互动广告按钮
    public VmBtn BtnWatch = new();

    //关闭按钮
    public VmBtn BtnClose = new();

    public VmDoubleGet()
    {
        BtnWatch.DelOnBtn = () =>
        {
            AdsMgr.Instance.ShowAdsForReward(EADsLocation.DoubleIncome, (id) =>
            {
                BlackBg.Pop();
                VmCenter.GetVm<VmDoubleGetSucceedTip>().ShowDoubleGetSucceedTip();
                DataMng.mUserData.NumCoinMultiple--;
                long currentUnixTime = CLMath.GetUnixTime();
                // If the doubling has ended, the new end is counted from now; otherwise the
                // seconds are added to the current end. With now 1000 and double_income_sec 600,
                // an end of 900 becomes 1600, while an end of 1200 becomes 1800.
                if (DataMng.Instance.TimeDouble < currentUnixTime)
                    DataMng.Instance.TimeDouble = currentUnixTime + DataMng.Instance.HomeIndex.data.user_data.double_income_sec;
                else
                    DataMng.Instance.TimeDouble += DataMng.Instance.HomeIndex.data.user_data.double_income_sec;
                BtnWatch.SetEnable(true);
                WebCenter.ReqBoothAddDoubleSec(BtnWatch,id);
            }, BtnWatch, null);
        };
        BtnClose.DelOnBtn = () =>
        {
            BtnWatch.SetEnable(true);
            BlackBg.Pop();
        };
    }

    public void ShopDoubleGet(IBtn btn)
    {
        // Re-enables the caller's button on every path, including both early returns.
        btn.SetEnable(true);
        if (DataMng.Instance.HomeIndex.data.double_data.double_task_num <= 0)
        {
            UiCenter.Instance.ShowToast("今日此广告位次数已到上限");
            return;
        }
        // Refuses only while more than 60 seconds of doubling remain, so the offer reopens in the
        // last minute. An end of now+61 is refused; now+60 goes on.
        if (DataMng.Instance.TimeDouble - CLMath.GetUnixTime() > 60)
        {
            UiCenter.Instance.ShowToast("翻倍收益中，快去招待顾客吧！");
            return;
        }
        BlackBg.Push<UiDoubleGet>(UILevel.PopUI, null, UILevel.PopUI);
        TxtDoubleMlt.Value = $"所有摊位的金币收益翻{DataMng.Instance.HomeIndex.data.user_data.double_income_set}倍";
        TxtDoubleTime.Value = $"领取{DataMng.Instance.HomeIndex.data.user_data.double_income_sec / 60}分钟";
    } 
    
    public void ShowCoinMult(IBtn btn)
    {
        btn.SetEnable(true);
        if (DataMng.mUserData.NumCoinMultiple <= 0)
        {
            UiCenter.Instance.ShowToast("今日此广告位次数已到上限");
            return;
        }
        if (DataMng.Instance.TimeDouble - CLMath.GetUnixTime() > 60)
        {
            UiCenter.Instance.ShowToast("翻倍收益中，快去招待顾客吧！");
            return;
        }
        BlackBg.Push<UiDoubleGet>(UILevel.PopUI, null, UILevel.PopUI);
        TxtDoubleMlt.Value = $"所有摊位的金币收益翻{DataMng.Instance.HomeIndex.data.user_data.double_income_set}倍";
        TxtDoubleTime.Value = $"领取{DataMng.Instance.HomeIndex.data.user_data.double_income_sec / 60}分钟";
    }
    
}
}
