/*
 * View-model for phone login. Bindable strings hold the phone number, the code and the button
 * labels, and the constructor wires two buttons to WebCenter requests after checking their inputs.
 * The verify-code request is given a callback that sets Count to 60. Each call to mDelUpdataTips
 * then advances the countdown one step, keeping the resend button disabled until the countdown
 * ends.
 */
using QFramework;
using UnityEngine;
using UnityEngine.Events;

public class VmLoginPhone : VmBase
{
    #region 初始化数据

    //登录
    public VmBtn BtnConfirmLogin = new VmBtn();

    //获取验证码
    public VmBtn BtnVerifyCode = new VmBtn();

    //重置密码
    public VmBtn BtnResetPw = new VmBtn();

    //手机号
    public VmString TxtPhone = new VmString();

    public VmString TxtCode = new VmString();
    public VmString TxtPhonePw = new VmString();
    public VmString TxtPhonePwInput = new VmString();
    public VmString TxtVerifyCode = new VmString();
    public VmFloat MyTimer = new VmFloat();
    
    /// <summary>
    /// 记时tips
    /// </summary>
    public VmInt Count = new VmInt(0);

    /// <summary>
    /// 是否显示tips面板
    /// </summary>
    public VmBool IsShowTips = new VmBool();

    private CallBack callBack;
    public VmLoginPhone()
    {
        TxtPhonePwInput.Value = "请输入验证码";
        TxtPhonePw.Value = "验证码";
        TxtVerifyCode.Value = "获取验证码";
        // When the phone or the code is empty, a toast is shown, the button is made interactable
        // again and no request is sent; otherwise both texts go to ReqSmsRegister.
        BtnConfirmLogin.DelOnBtn += () =>
        {
            Debug.Log("确认登陆");
            if (string.IsNullOrEmpty(TxtPhone.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("手机号不能为空");
                BtnConfirmLogin.Interactable.Value = true;
                return;
            }

            if (string.IsNullOrEmpty(TxtCode.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("验证码不能为空");
                BtnConfirmLogin.Interactable.Value = true;
                return;
            }
            WebCenter.ReqSmsRegister(TxtPhone.Value, TxtCode.Value, "0", BtnConfirmLogin);
        };
        BtnVerifyCode.DelOnBtn += () =>
        {
            Debug.Log("验证码登陆");
            if (string.IsNullOrEmpty(TxtPhone.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("手机号不能为空");
                BtnVerifyCode.Interactable.Value = true;
                return;
            }
            Debug.Log(TxtPhone.Value + ">>>>>>>>");
            WebCenter.ReqVerifyCode(TxtPhone.Value, "3", "0", BtnVerifyCode, new CallBack(() => {
                Count.Value = 60;
                MyTimer.Value = 1;
            }));
        };
        BtnResetPw.DelOnBtn += () =>
        {
            Debug.Log("忘记密码");
        };
    }

    /// <summary>
    /// 倒计时提示
    /// </summary>
    public void mDelUpdataTips()
    {
        // Stops one step early: when Count is 1, the button comes back and the label resets
        // without decrementing. From 60, the label runs from 59s可重发 down to 1s可重发 and then resets.
        // If called with Count at 0, it drops to -1 and disables the button.
        if (0 == Count.Value - 1)
        {
            BtnVerifyCode.Interactable.Value = true;
            TxtVerifyCode.Value = "获取验证码";
        }
        else
        {
            Count.Value -= 1;
            TxtVerifyCode.Value = string.Format("{0}s可重发", Count.Value);
            BtnVerifyCode.Interactable.Value = false;
        }
    }

    #endregion
}
