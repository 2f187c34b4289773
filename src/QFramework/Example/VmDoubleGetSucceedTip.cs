/*
 * Drives the success tip. ShowDoubleGetSucceedTip pushes the panel and sets its text to the
 * doubling length in minutes, and BtnGet re-enables itself and pops the panel.
 */
using UnityEngine;
using QFramework;

namespace QFramework.Example
{
public class VmDoubleGetSucceedTip : VmBase
{
    public void ShowDoubleGetSucceedTip()
    {
        BlackBg.Push<UiDoubleGetSucceedTip>(UILevel.PopUI, null, UILevel.PopUI);
        TxtTip.Value = $"翻倍收益将持续{DataMng.Instance.HomeIndex.data.user_data.double_income_sec  / 60}分钟";
    }

    //领取奖励按钮
    public VmBtn BtnGet = new();

    public VmString TxtTip = new();

    public VmDoubleGetSucceedTip()
    {
        BtnGet.DelOnBtn = () =>
        {
            BtnGet.SetEnable(true);
            BlackBg.Pop();
        };
    }
}
}
