/*
 * Holds the withdrawal panel's state as observable values that UiMyWathdraw binds to. It starts in
 * a waiting state with both buttons disabled and handlers that only log. UpdateVmComplete switches
 * it to the submitted state, fills in the amounts from a UserAduit result, and installs handlers
 * that close the panel and request the wallet. UpdateVmWaite returns the display to the waiting
 * state.
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
/// <summary>
/// 提现页面   
/// </summary>
public class VmMyWathdraw : VmBase
{
	/// <summary>
	/// 页面标题
	/// </summary>
	public VmString TxtStatus = new VmString();

	/// <summary>
	/// 下方提示
	/// </summary>
	public VmString TxtTips = new VmString();

	/// <summary>
	/// 提现额度
	/// </summary>
	public VmString TxtWithdrawNum =new VmString();

	/// <summary>
	/// 手续费
	/// </summary>
	public VmString TxtFeeNum = new VmString();

    /// <summary>
    /// 完成按钮
    /// </summary>
    public VmBtn BtnDone = new VmBtn();

    /// <summary>
    /// 返回按钮
    /// </summary>
    public VmBtn Btnback = new VmBtn();

    /// <summary>
    /// 状态图标是否显示
    /// </summary>
    public VmBool IsSuccess = new VmBool();



	public VmMyWathdraw()
	{
        TxtStatus.Value = "提现中";
		TxtTips.Value = "请稍后...";
        IsSuccess.Value = (false);

        BtnDone.Interactable.Value = (false);
        BtnDone.DelOnBtn = (()=> {
            Debug.Log("确认提现结果，完成操作，返回上级");
        });

        Btnback.Interactable.Value = (false);
        Btnback.DelOnBtn = (()=> {
            Debug.Log("确认提现结果，返回上级");
        });
	}



    /// <summary>
    /// Resets only the texts, icon and button states. Click handlers installed by an earlier
    /// UpdateVmComplete stay in place, but a non-interactable Unity Button does not raise its
    /// click.
    /// </summary>
    public void UpdateVmWaite()
    {
        TxtStatus.Value = "提现中";
        TxtTips.Value = "请稍后...";
        IsSuccess.Value = (false);

        BtnDone.Interactable.Value = (false);
        Btnback.Interactable.Value = (false);
    }


    public void UpdateVmComplete(UserAduit info)
    {
        TxtStatus.Value = "提现申请已提交";
        TxtTips.Value = "预计3个工作日到账";
        IsSuccess.Value = (true);

        BtnDone.Interactable.Value = (true);
        BtnDone.DelOnBtn = (()=> {
			Debug.Log("确认提现结果，完成操作，返回上级");
			UIKit.ClosePanel<UiMyWathdraw>();
			UiCenter.Instance.ReqMyWallet();
			BtnDone.Interactable.Value = (true);
		});

        Btnback.Interactable.Value = (true);
        Btnback.DelOnBtn = (()=> {
            Debug.Log("确认提现结果，返回上级");
            UIKit.ClosePanel<UiMyWathdraw>();
			UiCenter.Instance.ReqMyWallet();
			Btnback.Interactable.Value = (true);
        });

        // info.data must be non-null. The amount is printed as given after a currency sign, so a
        // back_amount of 12.5 gives ¥ 12.5.
        TxtWithdrawNum.Value = string.Format("¥ {0}",info.data.back_amount);
        TxtFeeNum.Value = string.Format("¥ {0}",info.data.back_fee);
	}

}
}
