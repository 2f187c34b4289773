/*
 * A reward popup whose close and claim buttons, claim-button enabled state and tip text are bound
 * once in OnInit to the VmQuestionGet instance from VmCenter, so all of its behavior lives in that
 * view model. The panel data type has no members. The private mData property creates it on first
 * read and mirrors every assignment into the base mUIData. ClearUIComponents drops the button
 * references and the data, and the other lifecycle hooks do nothing.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public  class UiQuestionGetData : UIPanelData
	{
	}
	public class UiQuestionGet : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiQuestionGet, VmQuestionGet> bindingSet;
		public UnityEngine.UI.Text TxtGetTip;
		public const string Name = "UiQuestionGet";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnGet;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiQuestionGetData ?? new UiQuestionGetData();
			bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<VmQuestionGet>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			// The Get button is clickable only while the view model's BtnGet.Interactable value is
			// true.
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
			bindingSet.Bind(TxtGetTip).For(v => v.text).To(vm => vm.TxtGetTip.Value);
			// Build is called after every Bind so the whole set is applied together.
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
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
		
		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnGet = null;
			
			mData = null;
		}
		
		public UiQuestionGetData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiQuestionGetData mData
		{
			get
			{
				// Creating on read means Data is never null, even after ClearUIComponents has
				// assigned null.
				return mPrivateData ?? (mPrivateData = new UiQuestionGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		private UiQuestionGetData mPrivateData = null;
	}
}
