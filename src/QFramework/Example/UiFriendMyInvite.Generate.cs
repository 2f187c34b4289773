/*
 * Wires the friend-invite panel's Unity controls to the shared VmFriendMyInvite taken from
 * VmCenter. OnInit builds one binding set: clicks and toggle changes go to VM handlers, toggle
 * states sync both ways, and count texts, the inviter button state and the search button's
 * visibility follow VM values. Opening sends EventUnderUi with show true, and closing asks the VM
 * to reinitialize its page values for the next opening.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public partial  class UiFriendMyInvite
    {
        public const string Name = "UiFriendMyInvite";
        public UnityEngine.UI.Button BtnClose;
		public UnityEngine.UI.Toggle TogOne;
		public UnityEngine.UI.Toggle TogTwo;
		public UnityEngine.UI.Toggle TogThree;
		[SerializeField]public UnityEngine.UI.Text TxtCount1;
		[SerializeField]public UnityEngine.UI.Text TxtCount2;
		[SerializeField]public UnityEngine.UI.Text TxtCount3;
		public UnityEngine.UI.Button BtnMyInviter;
		public UnityEngine.UI.Text TxtTips;
		public UnityEngine.UI.Button BtnSearch;
		public UnityEngine.Transform RootTran;
        private BindingSet<UiFriendMyInvite, VmFriendMyInvite> bindingSet;
        private UiFriendMyInviteData mPrivateData = null;
        protected override void ProcessMsg(int eventId,QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
		{
			
            // A missing or differently typed uiData falls back to a new empty object; assigning
            // through mData also stores it in the base panel's mUIData.
            mData = uiData as UiFriendMyInviteData ?? new UiFriendMyInviteData();
            // VmCenter supplies the VM, so every opening binds to one VM instance and sees state
            // left by earlier openings.
            this.bindingSet = this.CreateBindingSet<UiFriendMyInvite, VmFriendMyInvite>(VmCenter.GetVm<VmFriendMyInvite>());
            this.bindingSet.Bind(this.BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            this.bindingSet.Bind(this.TogOne).For(v => v.onValueChanged).To(vm => vm.TogOne.OnTog);
            // Each toggle has two bindings: one forwards the change event to the VM handler, the
            // other keeps isOn and the VM's Interactable value in step both ways.
            this.bindingSet.Bind(this.TogOne).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
            this.bindingSet.Bind(this.TogTwo).For(v => v.onValueChanged).To(vm => vm.TogTwo.OnTog);
            this.bindingSet.Bind(this.TogTwo).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();
            this.bindingSet.Bind(this.TogThree).For(v => v.onValueChanged).To(vm => vm.TogThree.OnTog);
            this.bindingSet.Bind(this.TogThree).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogThree.Interactable.Value).TwoWay();
            this.bindingSet.Bind(this.BtnMyInviter).For(v => v.interactable).To(vm => vm.BtnMyInviter.Interactable.Value);
            this.bindingSet.Bind(this.BtnMyInviter).For(v => v.onClick).To(vm => vm.BtnMyInviter.OnBtn);
            this.bindingSet.Bind(this.TxtCount1).For(v => v.text).To(vm => vm.TxtCount1.Value);
            this.bindingSet.Bind(this.TxtCount2).For(v => v.text).To(vm => vm.TxtCount2.Value);
            this.bindingSet.Bind(this.TxtCount3).For(v => v.text).To(vm => vm.TxtCount3.Value);
            // Visibility is bound to the button's GameObject active state, not to the Button
            // component.
            this.bindingSet.Bind(this.BtnSearch.gameObject).For(v => v.activeSelf).To(vm => vm.ShowSearchBtn.Value);
            this.bindingSet.Bind(this.BtnSearch).For(v => v.onClick).To(vm => vm.BtnSearch.OnBtn);
            // None of the bindings above take effect until Build runs.
            this.bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
            TypeEventSystem.Send(new EventUnderUi() { show = true });
        }
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
			VmCenter.GetVm<VmFriendMyInvite>().InitPageValue();
		}
		protected override void ClearUIComponents()
		{
			
			TxtCount1 = null;
			TxtCount2 = null;
			TxtCount3 = null;
			
			// Setting mData to null also clears mUIData; the next read of Data creates a fresh
			// empty object.
			mData = null;
		}
		
		public UiFriendMyInviteData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriendMyInviteData mData
		{
			get
			{
				// Lazy creation keeps Data non-null even before OnInit or after ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiFriendMyInviteData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
