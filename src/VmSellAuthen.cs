/*
 * Drives a two-mode verification dialog for a sell order: a real-name form or a WeChat QR
 * authorization. Both buttons start disabled; UpdateNameVm or UpdateWxVm picks the mode through
 * IsName and IsWx and enables the buttons. The name path saves the entered name on ModelUser and
 * sends it with OrderId to WebCenter.ReqSellOK, so OrderId must be set before apply is clicked.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmSellAuthen : VmBase
{
    public VmBtn BtnClose = new VmBtn();
    public VmString TxtName = new VmString();
    public VmBtn BtnApply = new VmBtn();
    public VmString ImgUrl = new VmString();
    public VmString TxtTip = new VmString();
    public VmBool IsName = new VmBool();
    public VmBool IsWx = new VmBool();
    public VmInt OrderId = new VmInt();

    public VmSellAuthen()
    {
        BtnClose.Interactable.Value = false;
        BtnClose.DelOnBtn = () => {
            BlackBg.Pop();
            BtnClose.Interactable.Value = true;
        };

        BtnApply.Interactable.Value = false;
        TxtTip.Value = "";
    }

    public void UpdateNameVm()
    {
        IsName.Value = true;
        IsWx.Value = false;
        TxtTip.Value  = "为避免机器人作弊，降低全平台的广告收益。\n请填写真实姓名，并完成一次微信提现。";
        BtnClose.Interactable.Value = true;
        BtnApply.Interactable.Value = true;
        BtnApply.DelOnBtn = () => {
            Debug.Log("确认提交实名");
            // TxtName is read when the button is clicked, so it holds whatever was typed by then.
            MonoSingleton<ModelUser>.Instance.UserRealname = TxtName.Value;
            BlackBg.Pop();
            // The dialog is popped before the request, and the apply button is handed to the
            // request call.
            WebCenter.ReqSellOK(BtnApply, OrderId.Value,
                MonoSingleton<ModelUser>.Instance.UserRealname
                );

        };
    }

    public void UpdateWxVm(SellResult info)
    {

        IsName.Value = false;
        IsWx.Value = true;
        TxtTip.Value = "请用微信扫码进行微信授权";
        // The QR image source comes from the sell result's oauth_qr field.
        ImgUrl.Value = info.data.oauth_qr;
        BtnClose.Interactable.Value = true;
        BtnClose.DelOnBtn = () => {
            BlackBg.Pop();
            BtnClose.Interactable.Value = true;
        };
    }
}
