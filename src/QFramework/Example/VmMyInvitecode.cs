/*
 * Holds the state behind the invite-code panel. UpDateVm turns the invite code and the two invite
 * counts into strings and copies the rule text, using an empty string when rule is null. Button
 * handlers copy the code to the clipboard and show a toast, close the panel, or open other panels
 * through UiCenter. Every handler but BtnInvite's sets its button enabled or interactable again;
 * BtnInvite passes itself to ShowInviteFriend instead.
 */
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Observables;
using UnityEngine;

namespace QFramework.Example
{
	public class VmMyInvitecode : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnMyInviteCode = new VmBtn();
		public VmString TxtCode = new VmString();
		public VmBtn BtnCopy = new VmBtn();
		public VmString TxtFriendOne = new VmString();
		public VmString TxtFriendTwo = new VmString();
		public VmString TxtContent = new VmString();
		public VmBtn BtnInvite = new VmBtn();
		public VmBtn BtnFriendsOne = new VmBtn();
		public VmBtn BtnFriendsTwo = new VmBtn();

		public VmMyInvitecode()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiMyInvitecode>();
			};
			BtnMyInviteCode.DelOnBtn = () =>
			{
				UiCenter.Instance.ShowMyInviter();
				BtnMyInviteCode.SetEnable(true);
			};
			BtnCopy.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtCode.Value);
				UiCenter.Instance.ShowToast("复制成功");
				BtnCopy.SetEnable(true);
			};
			BtnInvite.DelOnBtn = () =>
			{
				UiCenter.Instance.ShowInviteFriend(BtnInvite);
			};
			BtnFriendsOne.DelOnBtn = () =>
			{
				Debug.Log("一级好友");
				// The panel is fetched after ShowFriendMyInvite, then the toggle matching the
				// first argument is switched on.
				UiCenter.Instance.ShowFriendMyInvite(1, 1);
				UIKit.GetPanel<UiFriendMyInvite>().TogOne.isOn = true;
				BtnFriendsOne.Interactable.Value = true;
			};
			BtnFriendsTwo.DelOnBtn = () =>
			{
				Debug.Log("二级好友");
				UiCenter.Instance.ShowFriendMyInvite(2, 1);
				UIKit.GetPanel<UiFriendMyInvite>().TogTwo.isOn = true;
				BtnFriendsTwo.Interactable.Value = true;
			};
		}

		public void UpDateVm(MyInviteCode myInviteCode)
		{
			TxtCode.Value = $"{myInviteCode.data.invite_code}";
			TxtFriendOne.Value = $"{myInviteCode.data.invite_num}";
			TxtFriendTwo.Value = $"{myInviteCode.data.invite_num2}";
			TxtContent.Value = myInviteCode.data.rule ?? "";
		}
	}
}
