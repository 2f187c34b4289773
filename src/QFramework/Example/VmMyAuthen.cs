/*
 * Backs the real-name form. UpdateVm sets the fixed explanatory text. The apply button stores the
 * typed name on ModelUser, starts the wallet withdrawal with the button and pops the navigation
 * stack.
 */
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using TMPro;

namespace QFramework.Example
{
    public class VmMyAuthen : VmBase
    {
        public VmString TxtContent = new VmString();
        public VmString TxtName = new VmString();

        public VmBtn BtnApply = new VmBtn();
        public VmMyAuthen()
        {
            BtnApply.DelOnBtn = () =>
            {
                Debug.Log($"提交实名认证");
                // The name is stored before the withdrawal call runs.
                MonoSingleton<ModelUser>.Instance.UserRealname = TxtName.Value;
                VmCenter.GetVm<VmMyWallet>().Widthdraw(BtnApply);
                Navigation.Pop();
            };
        }
        public void UpdateVm()
        {
            TxtContent.Value = "为避免机器人作弊，降低全平台的广告收益。请填写真实姓名，并完成一次微信提现。";
        }
    }
}
