/*
 * Backs the user-agreement panel: two buttons open the service agreement and the privacy policy in
 * UiWebPage, and the agree, disagree and close buttons hide the panel and return control to the
 * login view-model. Agree and disagree write the choice to VmLogin.UserAgree, while close leaves
 * it unchanged. All three hiding paths call VmLogin.ReActiveBtn after hiding the panel.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmUserAgree : VmBase
{
    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();

    public VmBtn BtnDisAgree = new VmBtn();
    public VmBtn BtnAgree = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public CallBack callBack;
    /// <summary>
    /// Built once per view-model and reused on each open; urlOrHtml set to Url makes the page load
    /// strUrl as an address.
    /// </summary>
    UiWebPageData dataService = new UiWebPageData()
    {
        urlOrHtml = (int)ConstWebLoadMode.Url,
        title = "服务协议",
        strUrl = WebUtil.domain + "index/index/text?sign=agreement",
    };
    UiWebPageData dataPrivacy = new UiWebPageData()
    {
        urlOrHtml = (int)ConstWebLoadMode.Url,
        title = "隐私政策",
        strUrl = WebUtil.domain + "index/index/text?sign=privacy_policy",
    };

    public VmUserAgree()
    {
        BtnService.DelOnBtn = ()=> {
            Debug.Log("BtnService Click");
            // The service page is pushed at UILevel.Common, while the privacy page uses Push's
            // default level.
            Navigation.Push<UiWebPage>(UILevel.Common, dataService);
            BtnService.Interactable.Value = true;
        };

        BtnPrivacy.DelOnBtn = () => {
            Debug.Log("BtnPrivacy Click");
            Navigation.Push<UiWebPage>(dataPrivacy);
            BtnPrivacy.Interactable.Value = true;
        };

        BtnDisAgree.DelOnBtn = () => {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().UserAgree.Value = false;
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };

        // Closing keeps the earlier agreement choice and only re-enables the login buttons.
        BtnClose.DelOnBtn = () => {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };

        BtnAgree.DelOnBtn = () => {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().UserAgree.Value = true;
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };

    }

    public void ShowUi()
    {
        UIKit.OpenPanel<UiUserAgree>();
    }
}
