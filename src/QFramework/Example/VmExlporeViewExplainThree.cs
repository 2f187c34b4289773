/*
 * Backs the third explain popup. Close calls BlackBg.Pop(), while OK pops, pushes
 * UiExlporeViewExplainFour at the PopUI level, and then sets its own button enabled.
 */
using Loxodon.Framework.Asynchronous;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Messaging;
using Loxodon.Framework.Observables;
using QF.Share;
using QFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace QFramework.Example
{
    public class VmExlporeViewExplainThree : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();

        public VmExlporeViewExplainThree()
        {
            BtnClose.DelOnBtn = () => { BlackBg.Pop(); };

            BtnOK.DelOnBtn = () =>
            {
                // Pop comes first, so it runs before UiExlporeViewExplainFour is pushed rather
                // than after.
                BlackBg.Pop();
                BlackBg.Push<UiExlporeViewExplainFour>(UILevel.PopUI, null, UILevel.PopUI);
                BtnOK.SetEnable(true);
            };

        }
    }
}
