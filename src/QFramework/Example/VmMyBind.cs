/*
 * Holds the invite-code binding state. Both buttons start disabled until UpdateInit clears the
 * fields and enables them, and UpdateWaitCancel and UpdateSucCancel switch the tip text and lock
 * or unlock the buttons around a request. The apply handler accepts only digit strings and passes
 * them with the button to UiCenter.ReqBindUser.
 */
using UnityEngine;
using QFramework;
using Loxodon.Framework.Views;
using cfg;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using TMPro;
using System.Text.RegularExpressions;
namespace QFramework.Example
{
    public class VmMyBind : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnApply = new VmBtn();
        public VmString TxtInput = new VmString();
        public VmString TxtTips = new VmString();
        public VmMyBind()
        {
            BtnClose.Interactable.Value = false;
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
                BtnClose.Interactable.Value = true;
            };
            BtnApply.Interactable.Value = false;
            BtnApply.DelOnBtn = () =>
            {
                // "12345" matches, while "", "12a" and " 12" fail, because one or more digits must
                // fill the whole string.
                string pattern = @"^\d+$";
                Match match = Regex.Match(TxtInput.Value, pattern);
                if (!match.Success)
                {
                    UiCenter.Instance.ShowToast("邀请码格式错误，请重新输入");
                    // Re-enables the apply button after a rejected code so the user can correct it
                    // and retry.
                    BtnApply.Interactable.Value = true;
                    return;
                }
                
                Debug.Log("确认绑定" + TxtInput.Value);
                UiCenter.Instance.ReqBindUser(TxtInput.Value,BtnApply);
            };
        }
        public void UpdateInit()
        {
            TxtInput.Value = "";
            TxtTips.Value = "";
            BtnClose.Interactable.Value = true;
            BtnApply.Interactable.Value = true;
        }
        public void UpdateWaitCancel()
        {
            TxtTips.Value = "请稍后";
            BtnClose.Interactable.Value = false;
            BtnApply.Interactable.Value = false;
        }
        public void UpdateSucCancel()
        {
            TxtTips.Value = "填写成功";
            BtnClose.Interactable.Value = true;
            BtnApply.Interactable.Value = true;
        }
    }
}
