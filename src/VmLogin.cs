/*
 * ShowLogin sets which platform rows show, opens UiLogin and calls SetEnable on every button.
 * WeChat, phone and guest login each go through CheckAgree first, which opens the user agreement
 * instead while UserAgree is false. The service and privacy buttons reuse VmUserAgree's own
 * handlers.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 登录界面: 微信, 手机号, 游客登录都要先同意用户协议
/// </summary>
public class VmLogin : VmBase
{
    public VmBtn BtnLogin = new VmBtn();
    public VmBtn BtnPhone = new VmBtn();
    public VmBtn BtnAndroidPhone = new VmBtn();
    public VmBtn BtnTourist = new VmBtn();
    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();

    public VmBool AndShow = new VmBool();
    public VmBool IosShow = new VmBool();
    public VmBool UserAgree = new VmBool();
    public VmString TxtCode = new VmString();

    public VmLogin()
    {
        BtnLogin.DelOnBtn = () =>
        {
            if (CheckAgree())
            {
                MonoSingleton<BridgeAndroid>.Instance.WechatLogin();
            }
        };
        // Both phone buttons share one handler, so the Android and general rows behave the same.
        BtnPhone.DelOnBtn = ShowLoginPhone;
        BtnAndroidPhone.DelOnBtn = ShowLoginPhone;
        BtnTourist.DelOnBtn = () =>
        {
            if (CheckAgree())
            {
                // Guest login sends the device's unique identifier to ReqAppleRegister on every
                // platform, not only on iOS.
                WebCenter.ReqAppleRegister(SystemInfo.deviceUniqueIdentifier, "");
            }
        };
        // 协议页面与用户协议界面的按钮相同
        BtnService.DelOnBtn = () =>
        {
            VmCenter.GetVm<VmUserAgree>().BtnService.DelOnBtn();
            // Interactable goes back to true right after the page opens, so this button works
            // again without waiting for ReActiveBtn.
            BtnService.Interactable.Value = true;
        };
        BtnPrivacy.DelOnBtn = () =>
        {
            VmCenter.GetVm<VmUserAgree>().BtnPrivacy.DelOnBtn();
            BtnPrivacy.Interactable.Value = true;
        };
    }

    /// <summary>
    /// 未同意协议时再次弹出用户协议, 选择后由它重新开启按钮
    /// </summary>
    bool CheckAgree()
    {
        if (UserAgree.Value)
        {
            return true;
        }
        // Returning false leaves the caller's action undone, so the player has to agree and then
        // press again.
        VmCenter.GetVm<VmUserAgree>().ShowUi();
        return false;
    }

    void ShowLoginPhone()
    {
        if (CheckAgree())
        {
            Navigation.Push<UiLoginPhone>();
            // Unlike the WeChat and guest paths, this path turns the buttons back on itself after
            // pushing the phone page.
            ReActiveBtn();
        }
    }

    public void ShowLogin()
    {
        // At most one flag is true. On any other platform, such as the editor, both stay false.
        AndShow.Value = Application.platform == RuntimePlatform.Android;
        IosShow.Value = Application.platform == RuntimePlatform.IPhonePlayer;
        UIKit.OpenPanel<UiLogin>();
        ReActiveBtn();
    }

    public void ReActiveBtn()
    {
        BtnLogin.SetEnable();
        BtnPhone.SetEnable();
        BtnAndroidPhone.SetEnable();
        BtnTourist.SetEnable();
        BtnService.SetEnable();
        BtnPrivacy.SetEnable();
    }
}
