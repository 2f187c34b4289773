/*
 * The back-button handler closes UiMyWechatAuthen and pops Navigation. UpdateVm copies oauth_qr
 * from DataMng.mInfoGetMoney into TxtQrUrl, which the panel uses as its sprite name, so DataMng
 * must be filled before the call.
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
public class VmMyWechatAuthen : VmBase
{
    public VmString TxtQrUrl = new VmString();
    public VmBtn BtnBack = new VmBtn();

    public VmMyWechatAuthen()
    {
        BtnBack.DelOnBtn = (()=> {
            UIKit.ClosePanel<UiMyWechatAuthen>();
            Navigation.Pop();
            BtnBack.Interactable.Value = true;
        });
    }


    public void UpdateVm()
    {
        Debug.Log("微信授权二维码："+DataMng.mInfoGetMoney.data.oauth_qr);
        TxtQrUrl.Value = DataMng.mInfoGetMoney.data.oauth_qr;
    }
}
}
