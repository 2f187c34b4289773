/*
 * A friendship panel that, in OnInit, binds its serialized widgets to the VmFriendship view model
 * returned by VmCenter.GetVm. Button clicks go to view-model commands, and texts, sprites, list
 * contents, visibility and interactability follow view-model values. A bound timer value starts or
 * stops a once-per-second repeat that invokes mDelTime, which is bound two-way to the view model's
 * mDelUpdataTips. Opening and closing the panel send EventUnderUi with show set to true and then
 * false. Panel data lives in mPrivateData and is mirrored into mUIData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;

namespace QFramework.Example
{
	// Generate Id:2cc94d84-489f-41bd-ba6a-8f78df690ece
	public class UiFriendship : UIPanel
	{
		public const string Name = "UiFriendship";
		
		[SerializeField]
		public Button BtnPlay;
		[SerializeField]
		public Button BtnRank;
		[SerializeField]
		public Button BtnGetAll;
		[SerializeField]
		public Text TxtGetNumTip;
		[SerializeField]
		public CL.CUiList mList;
		[SerializeField]
		public Text TxtFriendNum;
		[SerializeField]
		public Text TxtFriendGetRMBTip;
		[SerializeField]
		public Text TxtTodayEarning;
		[SerializeField]
		public Text TxtAllEarning;
		[SerializeField]
		public GameObject InviteNode;
		[SerializeField]
		public CL.AsyncSpriteLoader InviteHead;
		[SerializeField]
		public Text InviteName;
		[SerializeField]
		public CL.AsyncSpriteLoader StarInviteHead;
		[SerializeField]
		public Text StarInviteName;
		[SerializeField]
		public Text StarInviteAllEarning;
		[SerializeField]
		public Text StarInviteAllNum;
		[SerializeField]
		public Button MyFriend;
		[SerializeField]
		public Button FriendShipLog;
		[SerializeField]
		public Button BtnStarInvite;
		[SerializeField]
		public Button BtnInvite;
		[SerializeField]
		public Text TxtApplyCondition;
		[SerializeField]
		public Text TxtTodayMoreEarning;
		[SerializeField]
		public Button BtnChannelTip;
		[SerializeField]
		public Button BtnChannelDetail;
		[SerializeField]
		public Button BtnUpChanel;
		[SerializeField]
		public Text TxtChannelState;
		[SerializeField]
		public Transform GoChannedOpend;
		[SerializeField]
		public Text TxtTodayChannelEarning;
		[SerializeField]
		public Text TxtAllChannelEarning;
		[SerializeField]
		public Button BtnMyInviterCall;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiFriendship, VmFriendship> bindingSet;
		public UnityEvent mDelTime;
		private UiFriendshipData mPrivateData;
		/// <summary>
		/// Reads through mData, so Data never returns null, even before OnInit or after
		/// ClearUIComponents.
		/// </summary>
		public UiFriendshipData Data => mData;

		/// <summary>
		/// The getter lazily creates an empty UiFriendshipData. The setter writes both mUIData and
		/// mPrivateData, so setting null clears both, and the next read creates a fresh empty
		/// instance.
		/// </summary>
		private UiFriendshipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiFriendshipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}			

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one of another IUIData type, falls back to a new empty
			// UiFriendshipData instead of being stored as null.
			mData = uiData as UiFriendshipData ?? new UiFriendshipData();

			#region Generate Binding data

			// Every binding below targets this one view-model instance; the view is this panel.
			bindingSet = this.CreateBindingSet<UiFriendship,VmFriendship>(VmCenter.GetVm<VmFriendship>());
			bindingSet.Bind(BtnPlay).For(v => v.onClick).To(vm => vm.BtnPlay.OnBtn);
			bindingSet.Bind(BtnRank).For(v => v.onClick).To(vm => vm.BtnRank.OnBtn);
			bindingSet.Bind(BtnGetAll).For(v => v.onClick).To(vm => vm.BtnGetAll.OnBtn);
			// Binding activeSelf shows or hides the button's whole GameObject from a view-model
			// flag.
			bindingSet.Bind(BtnGetAll.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGetAll.Value);
			bindingSet.Bind(TxtGetNumTip).For(v => v.text).To(vm => vm.TxtGetNumTip.Value);
			// Targets the tip text's parent object, so the background hides together with the
			// text.
			bindingSet.Bind(TxtGetNumTip.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowNumBg.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(TxtFriendNum).For(v => v.text).To(vm => vm.TxtFriendNum.Value);
			bindingSet.Bind(TxtFriendGetRMBTip).For(v => v.text).To(vm => vm.TxtFriendGetRMBTip.Value);
			bindingSet.Bind(TxtTodayEarning).For(v => v.text).To(vm => vm.TxtTodayEarning.Value);
			bindingSet.Bind(TxtAllEarning).For(v => v.text).To(vm => vm.TxtAllEarning.Value);
			bindingSet.Bind(InviteNode.gameObject).For(v => v.activeSelf).To(vm => vm.ShowInviteNode.Value);
			bindingSet.Bind(InviteHead).For(v => v.SpriteName).To(vm => vm.InviteHead.Value);
			bindingSet.Bind(InviteName).For(v => v.text).To(vm => vm.InviteName.Value);
			bindingSet.Bind(StarInviteHead).For(v => v.SpriteName).To(vm => vm.StarInviteHead.Value);
			bindingSet.Bind(StarInviteName).For(v => v.text).To(vm => vm.StarInviteName.Value);
			bindingSet.Bind(StarInviteAllEarning).For(v => v.text).To(vm => vm.StarInviteAllEarning.Value);
			bindingSet.Bind(StarInviteAllNum).For(v => v.text).To(vm => vm.StarInviteAllNum.Value);
			bindingSet.Bind(MyFriend).For(v => v.onClick).To(vm => vm.MyFriend.OnBtn);
			bindingSet.Bind(FriendShipLog).For(v => v.onClick).To(vm => vm.FriendShipLog.OnBtn);
			bindingSet.Bind(BtnStarInvite).For(v => v.onClick).To(vm => vm.BtnStarInvite.OnBtn);
			bindingSet.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			bindingSet.Bind(TxtApplyCondition).For(v => v.text).To(vm => vm.TxtApplyCondition.Value);
			bindingSet.Bind(TxtTodayMoreEarning).For(v => v.text).To(vm => vm.TxtTodayMoreEarning.Value);
			bindingSet.Bind(BtnChannelTip).For(v => v.onClick).To(vm => vm.BtnChannelTip.OnBtn);
			bindingSet.Bind(BtnChannelDetail).For(v => v.onClick).To(vm => vm.BtnChannelDetail.OnBtn);
			bindingSet.Bind(BtnChannelDetail.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelDetail.Value);
			bindingSet.Bind(BtnUpChanel).For(v => v.onClick).To(vm => vm.BtnUpChanel.OnBtn);
			// BtnUpChanel has three bindings: click command, interactable state, and visibility on
			// the next line.
			bindingSet.Bind(BtnUpChanel).For(v => v.interactable).To(vm => vm.IsCanClick.Value);
			bindingSet.Bind(BtnUpChanel.gameObject).For(v => v.activeSelf).To(vm => vm.ShowUpChannel.Value);
			bindingSet.Bind(TxtChannelState).For(v => v.text).To(vm => vm.TxtChannelState.Value);
			// These parent-object bindings hide whole cells: the earnings cell via FriendShipLog's
			// parent, and the channel cell via BtnUpChanel's parent.
			bindingSet.Bind(FriendShipLog.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowEarningCell.Value);
			bindingSet.Bind(BtnUpChanel.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelCell.Value);
			bindingSet.Bind(BtnMyInviterCall).For(v => v.onClick).To(vm => vm.BtnMyInviterCall.OnBtn);
			// Routes view-model timer values into the MyTimer setter, which starts or stops the
			// repeating tick.
			bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
			// Binds the panel's mDelTime event to the view model's mDelUpdataTips in both
			// directions, so each timer tick reaches the view model.
			bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			bindingSet.Bind(GoChannedOpend.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelOpened.Value);
			bindingSet.Bind(TxtTodayChannelEarning).For(v => v.text).To(vm => vm.TxtTodayChannelEarning.Value);
			bindingSet.Bind(TxtAllChannelEarning).For(v => v.text).To(vm => vm.TxtAllChannelEarning.Value);
			// The Bind calls above take effect when Build runs, so any new binding must be
			// declared before this call.
			bindingSet.Build();

			#endregion
		}


		// Generate PropertyDeclaration
		public float MyTimer
		{
			get
			{
				// The getter always returns 0; only the setter matters, as the timer switch.
				return 0f;
			}
			set 
			{
				// For example, setting 30 starts the repeat, and a later 15 changes nothing
				// because of the IsInvoking check. Setting 0 or a negative value cancels it.
				if(value > 0)
				{
					if(!IsInvoking("UpdateTiemr"))
					{
						// Zero delay fires the first tick at once, and then one fires every
						// second.
						InvokeRepeating("UpdateTiemr", 0f, 1f);
					}
				}
				else
				{
					CancelInvoke("UpdateTiemr");
				}
			}	
		}
		
		/// <summary>
		/// Called by name through InvokeRepeating, IsInvoking and CancelInvoke, so renaming it
		/// means updating those three strings as well.
		/// </summary>
		protected void UpdateTiemr()
		{
			mDelTime.Invoke();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Sends EventUnderUi with show true on open; OnClose sends the same event with show
			// false.
			TypeEventSystem.Send<EventUnderUi>(new EventUnderUi(){show = true});
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
			TypeEventSystem.Send<EventUnderUi>(new EventUnderUi(){show = false});
		}
		protected override void ClearUIComponents()
		{
			// Goes through the mData setter, so mUIData is nulled too.
			mData = null;
		}
	}
}
