/*
 * View model for the phone login panel, holding the input texts, labels, button states and resend
 * countdown that UiMyPhone binds to. Requesting a code checks the phone number, calls
 * WebCenter.ReqBindCode and stores a confirm action. Confirming checks both inputs and then runs
 * that stored action, which calls WebCenter.ReqBindPhone. The callback given to ReqBindCode sets
 * Count to 60 and MyTimer to 1, and the panel's per-second timer then calls mDelUpdataTips.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using QFramework.Example;

namespace QFramework.Example
{
    public class VmMyPhone:VmBase
    {
        /// <summary>
        /// Stays null until a code has been requested for a non-empty phone number. Until then, a
        /// confirm click only runs the empty-input checks.
        /// </summary>
        private CallBack callBack = null;
        /// <summary>
        /// 手机号登陆按钮
        /// </summary>
        public VmBtn BtnConfirm = new VmBtn();

        /// <summary>
        /// 验证码登陆按钮
        /// </summary>
        public VmBtn BtnVerifyCode = new VmBtn();

        /// <summary>
        /// 忘记密码按钮
        /// </summary>
        public VmBtn BtnResetPw = new VmBtn();

        /// <summary>
        /// 输入框的内容：手机号
        /// </summary>
        public VmString TxtPhone = new VmString();

        /// <summary>
        /// 输入框的内容：验证码
        /// </summary>
        public VmString TxtCode = new VmString();

        /// <summary>
        /// 输入框的提示内容
        /// </summary>
        public VmString TxtPhonePw = new VmString();

        /// <summary>
        /// 输入框的提示内容
        /// </summary>
        public VmString TxtPhonePwInput = new VmString();

        /// <summary>
        /// 获取验证码的Text
        /// </summary>
        public VmString TxtVerifyCode = new VmString();

        /// <summary>
        /// 验证码重发的间隔
        /// </summary>
        public VmFloat MyTimer = new VmFloat();

        /// <summary>
        /// 倒数60
        /// </summary>
        public VmInt Count = new VmInt(0);

        public VmMyPhone() {
            TxtPhonePwInput.Value = "请输入验证码";
            TxtPhonePw.Value = "验证码";
            TxtVerifyCode.Value = "获取验证码";

            this.BtnConfirm.DelOnBtn = () => {
                Debug.Log("确认登陆");
                if (string.IsNullOrEmpty(TxtPhone.Value))
                {
                    UiCenter.Instance.ShowToast("手机号不能为空");
                    this.BtnConfirm.Interactable.Value = true;
                    return;
                }
                if (string.IsNullOrEmpty(TxtCode.Value))
                {
                    UiCenter.Instance.ShowToast("验证码不能为空");
                    this.BtnConfirm.Interactable.Value = true;
                    return;
                }
                if (callBack != null)
                {
                    callBack();
                }
            };

            this.BtnVerifyCode.DelOnBtn = () => {
                Debug.Log("验证码登陆");
                if (string.IsNullOrEmpty(TxtPhone.Value))
                {
                    UiCenter.Instance.ShowToast("手机号不能为空");
                }
                else {
                    Debug.Log(TxtPhone.Value + ">>>>>>>>");
                    WebCenter.ReqBindCode(TxtPhone.Value, this.BtnVerifyCode, () =>
                    {
                        Count.Value = 60;
                        this.MyTimer.Value = 1;
                    });
                    // The closure reads TxtPhone and TxtCode when confirm is clicked, so edits
                    // made after requesting the code are the values sent.
                    callBack = () =>
                    {
                        WebCenter.ReqBindPhone(TxtPhone.Value, TxtCode.Value, this.BtnConfirm);
                    };
                }
                this.BtnVerifyCode.Interactable.Value = true;
            };

            this.BtnResetPw.DelOnBtn = () => {
                Debug.Log("忘记密码");
            };
        }

        
        public void mDelUpdataTips()
        {
            // Each call counts down by one and shows the remaining seconds; for example, Count 60
            // becomes 59 on the first call. Once Count reaches 1, the next call restores the
            // button and its label and leaves Count at 1.
            if (Count.Value == 1)
            {
                this.BtnVerifyCode.Interactable.Value = true;
                this.TxtVerifyCode.Value = "获取验证码";
            }
            else
            {
                Count.Value -= 1;
                this.TxtVerifyCode.Value = string.Format("{0}s可重发", Count.Value);
                this.BtnVerifyCode.Interactable.Value = false;
            }
        }
    }
}
