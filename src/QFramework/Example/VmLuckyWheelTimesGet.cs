/*
 * View model for the spin-reward panel: showing it pushes the panel onto BlackBg and fills both
 * texts, and pressing BtnGet pops it.
 */
using Loxodon.Framework.Binding.Collections;
using Newtonsoft.Json;
using UnityEngine;

namespace QFramework.Example
{
public class  VmLuckyWheelTimesGet : VmBase
{
    public  VmBtn BtnGet = new VmBtn();
    public VmString TxtNum = new VmString();
    public VmString TxtTip = new VmString();

    public VmLuckyWheelTimesGet()
    {
        BtnGet.DelOnBtn =()=> { BlackBg.Pop(); BtnGet.SetEnable(true); };
    }


    public void ShowLuckyWheelTimesGet(LuckWheelData luckWheelData)
    {
        BlackBg.Push<QFramework.Example.UiLuckyWheelTimesGet>();

        // Both texts use watch_videos_lottery_number; e.g. 3 gives "+3".
        TxtNum.Value = $"+{luckWheelData.watch_videos_lottery_number}";
        TxtTip.Value = $"恭喜获得{luckWheelData.watch_videos_lottery_number}次转盘机会";
    }
}
}
