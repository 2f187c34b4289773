/*
 * Builds a sign-in reward row from an ItemSignIn and the player's current day count in DataMng's
 * sign-in data. SetItem fills the texts and the progress ratio, then chooses whether to show the
 * progress bar or the accept button. It also installs an accept handler that disables the button
 * and sends the claim for the item id through UiCenter.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{

	public class VmItemSignin : VmBase
	{
		public VmString TxtSigntask = new VmString();
		public VmString TxtMoney = new VmString();
		public VmString TxtProgress = new VmString();
		public VmFloat ProgressFloat = new VmFloat();
		public VmBool ShowInState = new VmBool();
		public VmBool ShowAcceptBtn = new VmBool();
		public VmBool ShowProgress = new VmBool();
		public VmBool IsAccepted = new VmBool();
		public VmBtn BtnAccept = new VmBtn();

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			var item = val as ItemSignIn;
			TxtSigntask.Value = string.Format("连续签到{0}天",item.days );
			TxtMoney.Value = item.money + "元";
			TxtProgress.Value = string.Format("{0}/{1}", MonoSingleton<DataMng>.Instance.mInfoSignin.data.days, item.days);
			ShowAcceptBtn.Value = MonoSingleton < DataMng >.Instance.mInfoSignin.data.days >= item.days;
			ShowProgress.Value = MonoSingleton<DataMng>.Instance.mInfoSignin.data.days < item.days;
			// For example, 3 of 7 days gives a fill of 3/7 ≈ 0.43.
			ProgressFloat.Value = (float) MonoSingleton<DataMng>.Instance.mInfoSignin.data.days / (float)item.days;
			ShowInState.Value = item.status == 0;
			if(item .status ==1 && MonoSingleton < DataMng >.Instance.mInfoSignin.data.days < item.days )
			{
				ShowAcceptBtn.Value =true  ;
				ShowProgress.Value =false ;
				BtnAccept.Interactable .Value =false ;
			}
			// This overrides whatever the branch above set: the button is enabled only when it is
			// shown and status is 0.
			BtnAccept.Interactable.Value = ShowAcceptBtn.Value && ShowInState.Value;
			BtnAccept.DelOnBtn = () =>
			{
				Debug.Log("签到领奖");
				BtnAccept.Interactable.Value = false;
				Singleton<UiCenter >.Instance .ReqSigninRec (item .id,BtnAccept );
			};
		}
    }
}
