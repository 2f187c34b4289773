/*
 * Friendship tribute log panel: OnInit stores the panel data and binds the close button and two
 * tab toggles to the VmFriendShipLog taken from VmCenter, and OnClose resets that view model's
 * page values. VmFriendShipLog.UpdateVm reads this panel's public Text, Toggle and tempScrolls
 * fields directly to rewrite headers, tab colours and the visible list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriendShipLog : UIPanel
	{
		public Button BtnClose;
		public Text Txt01;
		public Text Txt02;
		public Toggle TogData;
		public Toggle TogFri;
		public Text TxtDate;
		public Text TxtFri;
		public Transform RootTran;
		public List<GameObject> ScrollPrefabs = new List<GameObject>();
		/// <summary>
		/// Entry i is shown only while the view model's type equals i + 1, and null entries are
		/// skipped.
		/// </summary>
		public List<GameObject> tempScrolls = new List<GameObject>();
		
		public const string Name = "UiFriendShipLog";
		private UiFriendShipLogData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		Loxodon.Framework.Binding.Builder.BindingSet<UiFriendShipLog, VmFriendShipLog> bindingSet;
		protected override void OnInit (IUIData uiData=null)
		{
			mData = uiData as UiFriendShipLogData ?? new UiFriendShipLogData ();
			
			this.bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiFriendShipLog, VmFriendShipLog>(this,VmCenter.GetVm<VmFriendShipLog>());
			this.bindingSet.Bind(this.BtnClose).For(v => v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Bind(this.TogData).For(v => v.onValueChanged).To(vm=>vm.Tog1.OnTog);
			// Each toggle is bound twice: its change event goes to the tab's OnTog, and its isOn
			// is bound two-way with the tab's Interactable value, so a change on either side
			// updates the other.
			this.bindingSet.Bind(this.TogData).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog1.Interactable.Value).TwoWay();
			this.bindingSet.Bind(this.TogFri).For(v => v.onValueChanged).To(vm=>vm.Tog2.OnTog);
			this.bindingSet.Bind(this.TogFri).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog2.Interactable.Value).TwoWay();
			this.bindingSet.Build();
		}
		protected override void OnOpen (IUIData uiData=null)
		{
		}
		protected override void OnShow ()
		{
		}
		
		protected override void OnHide ()
		{
			base.OnHide();
		}
		
		protected override void OnClose ()
		{
			VmCenter.GetVm<VmFriendShipLog>().InitPageValue();
		}
		protected override void ClearUIComponents ()
		{
			mData = null;
		}
		
		public UiFriendShipLogData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriendShipLogData mData
		{
			get
			{
				// Reads never return null: after ClearUIComponents sets the field to null, the
				// next read creates a fresh empty data object.
				return mPrivateData ?? (mPrivateData = new UiFriendShipLogData());
			}
			set
			{
				// The setter keeps the base mUIData and the typed field pointing at the same
				// object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
