/*
 * View model for the exit confirmation popup. Close only pops the black background, while OK also
 * opens the reward panel at PopUI level and fills its list.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmExlporeExitTip : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOk = new VmBtn();
        public VmString TxtTip = new VmString();
        public VmExlporeExitTip()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                BlackBg.Pop();
            };
            BtnOk.DelOnBtn = () =>
            {
                BtnOk.SetEnable();
                BlackBg.Pop();
                // The panel opens before ShowExlporeExit fills the view model list, and the list
                // binding carries the items to the panel.
                UIKit.OpenPanel<UiExlporeGetReward>(UILevel.PopUI);
                VmCenter.GetVm<VmExlporeGetReward>().ShowExlporeExit();
            };
        }

    }
}
