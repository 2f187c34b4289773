/*
 * Holds the button logic for the millionaire panel. Closing sends EventEndTuHao, re-enables the
 * button and pops the black background. Watching requests a rewarded ad and, in its callback,
 * passes the returned id and the button to UiCenter.GetFuHao.
 */
using UnityEngine; using QFramework;
using Loxodon.Framework.Binding; using Loxodon.Framework.Binding.Builder; using UnityEngine.UI;using Loxodon.Framework.Binding;
using TMPro; using System;

namespace QFramework.Example {
    public class VmMillionaire:VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmMillionaire() {
            BtnClose.DelOnBtn = () => {
                TypeEventSystem.Send(new EventEndTuHao());
                BtnClose.SetEnable(true);
                BlackBg.Pop();
            };
            BtnWatch.DelOnBtn = () => {
                Singleton<AdsMgr>.Instance.ShowAdsForReward(4, (string id)=> {
                    UiCenter.GetFuHao(id, BtnWatch);
                }, BtnWatch);
            };
        }
    }
}
