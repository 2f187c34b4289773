/*
 * View model for the fourth explanation popup. Both buttons pop the black background, and only OK
 * also calls SetEnable on its button.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
    public class VmExlporeViewExplainFour : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();

        public VmExlporeViewExplainFour()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            BtnOK.DelOnBtn = () =>
            {
                BlackBg.Pop();
                BtnOK.SetEnable();
            };
        }
    }
}
