/*
 * Binds the four share-dialog buttons of an invite panel to the shared VmMyInviteFriends from
 * VmCenter, so each button's interactable state and click handler come from that view model.
 * OnInit builds the bindings and switches the paging scroll off. VmMyInviteFriends.UpdateVm later
 * switches it back on and fills it with backgrounds, so the panel must be initialised before that
 * update runs. OnOpen moves the panel to the end of its sibling list.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vector4 = UnityEngine.Vector4;

namespace QFramework.Example
{
	public class UiMyInviteFriendData : UIPanelData
	{
	}
	
	public class UiMyInviteFriend : UIPanel
	{
		public PagingScroll pagingScroll;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		[SerializeField]
		public UnityEngine.UI.Button BtnWechat;
		[SerializeField]
		public UnityEngine.UI.Button BtnFriend;
		[SerializeField]
		public UnityEngine.UI.Button BtnPhoto;
		[SerializeField]
		public UnityEngine.UI.Button BtnCancel;

		#region

		/// <summary>
		/// Filled in OnInit and finished by Build; each button gets two entries, one for
		/// interactable and one for onClick.
		/// </summary>
		private Loxodon.Framework.Binding.Builder.BindingSet<UiMyInviteFriend, VmMyInviteFriends> bsMyInvite;
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyInviteFriendData ?? new UiMyInviteFriendData();
			bsMyInvite = this.CreateBindingSet<UiMyInviteFriend, VmMyInviteFriends>(VmCenter.GetVm<VmMyInviteFriends>());
			bsMyInvite.Bind(BtnWechat).For(v=>v.interactable).To(vm=>vm.BtnWeChat.Interactable.Value);
			bsMyInvite.Bind(BtnWechat).For(v=>v.onClick).To(vm=>vm.BtnWeChat.OnBtn);
			bsMyInvite.Bind(BtnFriend).For(v=>v.interactable).To(vm=>vm.BtnFriend.Interactable.Value);
			bsMyInvite.Bind(BtnFriend).For(v=>v.onClick).To(vm=>vm.BtnFriend.OnBtn);
			bsMyInvite.Bind(BtnPhoto).For(v=>v.interactable).To(vm=>vm.BtnPhoto.Interactable.Value);
			bsMyInvite.Bind(BtnPhoto).For(v=>v.onClick).To(vm=>vm.BtnPhoto.OnBtn);
			bsMyInvite.Bind(BtnCancel).For(v=>v.interactable).To(vm=>vm.BtnCancel.Interactable.Value);
			bsMyInvite.Bind(BtnCancel).For(v=>v.onClick).To(vm=>vm.BtnCancel.OnBtn);
			bsMyInvite.Build();
			// Stays off until UpdateVm supplies the background list.
			pagingScroll.enabled = false;
		}

		

		protected override void OnOpen(IUIData uiData = null)
		{
			transform.SetAsLastSibling();
		}

		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{

		}
		#endregion

		public const string Name = "UiMyInviteFriend";

		private UiMyInviteFriendData mPrivateData = null;

		protected override void ClearUIComponents()
		{
			BtnWechat = null;
			BtnFriend = null;
			BtnPhoto = null;
			BtnCancel = null;
			// Going through the mData setter also clears the base mUIData; a later read of Data
			// builds a new empty data object rather than returning null.
			mData = null;
		}
		
		public UiMyInviteFriendData Data
		{ 
			get { return mData; }
        }
		
		UiMyInviteFriendData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyInviteFriendData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
