/*
 * Shows a coin-reward tip and, on OK, passes the stored amount to UiHomeAnim's coin animation;
 * ShowGetCoinTip must run first, because the OK handler reads the Coin it sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmGetCoinTip : VmBase
    {
        long Coin;
        public VmBtn BtnOK = new VmBtn();
        public VmString TxtTip = new VmString();
        public VmGetCoinTip()
        {
            BtnOK.DelOnBtn = () =>
            {
                BtnOK.SetEnable(true);
                BlackBg.Pop();
                UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
                UIKit.GetPanel<UiHomeAnim>().transform.SetAsLastSibling();
                // Close type 1 makes the animation's completion handler call ShowMustClose(1).
                UIKit.GetPanel<UiHomeAnim>().MoveCoin(Coin, 1);
                return;
            };
        }
        public void ShowGetCoinTip(float num)
        {
            Coin = DataMng.Instance.GetCoinRate(num);
            BlackBg.Push<UiGetCoinTip>(UILevel.PopUI, null, UILevel.PopUI);
            TxtTip.Value = "恭喜获得<color=#D4332B>" + DataMng.Instance.Coin2Str(Coin,0) + "</color>金币";
        }
    }
}
