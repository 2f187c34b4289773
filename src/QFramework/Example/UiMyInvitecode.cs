/*
 * Binds an invite-code panel to the shared VmMyInvitecode. Six buttons forward clicks to the view
 * model's handlers, and four text fields show its string values, which VmMyInvitecode.UpDateVm
 * fills. Only clicks are bound for the buttons, so the view model does not drive their
 * interactable state here. Opening the panel sends an EventUnderUi with show set to true through
 * TypeEventSystem. A missing or wrongly typed init argument is replaced by a new empty
 * UiMyInvitecodeData.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Views;
using CalvaNex;
using Sirenix.Utilities;
using Vector4 = UnityEngine.Vector4;

namespace QFramework.Example
{
	public class UiMyInvitecode : UIPanel
	{
		public UnityEngine.UI.Button BtnClose;
		public UnityEngine.UI.Button BtnMyInviteCode;
		public UnityEngine.UI.Text TxtCode;
		public UnityEngine.UI.Button BtnCopy;
		public UnityEngine.UI.Text TxtFriendOne;
		public UnityEngine.UI.Text TxtFriendTwo;
		public UnityEngine.UI.Text TxtContent;
		public UnityEngine.UI.Button BtnInvite;
		public UnityEngine.UI.Button BtnFriendsOne;
		public UnityEngine.UI.Button BtnFriendsTwo;
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
        #region 

		Loxodon.Framework.Binding.Builder.BindingSet<UiMyInvitecode, VmMyInvitecode> bindingSet;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyInvitecodeData ?? new UiMyInvitecodeData();
			
			bindingSet = this.CreateBindingSet<UiMyInvitecode, VmMyInvitecode>(VmCenter.GetVm<VmMyInvitecode>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnMyInviteCode).For(v => v.onClick).To(vm => vm.BtnMyInviteCode.OnBtn);
			bindingSet.Bind(BtnCopy).For(v => v.onClick).To(vm => vm.BtnCopy.OnBtn);
			bindingSet.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			bindingSet.Bind(BtnFriendsOne).For(v => v.onClick).To(vm => vm.BtnFriendsOne.OnBtn);
			bindingSet.Bind(BtnFriendsTwo).For(v => v.onClick).To(vm => vm.BtnFriendsTwo.OnBtn);
			// Each label binds to the Value of the VmString that UpDateVm assigns.
			bindingSet.Bind(TxtCode).For(v => v.text).To(vm => vm.TxtCode.Value);
			bindingSet.Bind(TxtFriendOne).For(v => v.text).To(vm => vm.TxtFriendOne.Value);
			bindingSet.Bind(TxtFriendTwo).For(v => v.text).To(vm => vm.TxtFriendTwo.Value);
			bindingSet.Bind(TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
			bindingSet.Build();

        }

		protected override void OnOpen(IUIData uiData = null)
        {
	       TypeEventSystem.Send(new EventUnderUi(){show = true});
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

		public const string Name = "UiMyInvitecode";

		private UiMyInvitecodeData mPrivateData = null;

		protected override void ClearUIComponents()
		{
			// Only the data is reset here; the button and text references are kept, unlike
			// UiMyInviteFriend, which nulls its buttons.
			mData = null;
		}
		
		public UiMyInvitecodeData Data
		{ 
			get { return mData; }
        }
		
		/// <summary>
		/// The getter creates empty data on first read, so Data is never null; the setter keeps the
		/// base mUIData in step.
		/// </summary>
		UiMyInvitecodeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyInvitecodeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
