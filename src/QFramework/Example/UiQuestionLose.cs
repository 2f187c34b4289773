/*
 * A wrong-answer popup with close and OK buttons whose clicks are bound in OnInit to the
 * VmQuestionLose instance from VmCenter, so the panel holds no logic of its own. Panel data is an
 * empty type. The private mData property creates it on first read and mirrors it into the base
 * mUIData when assigned, so Data is not null even after ClearUIComponents resets it.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public  class UiQuestionLoseData : UIPanelData
	{
	}
	public class UiQuestionLose : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiQuestionLose, VmQuestionLose> bindingSet;
		public const string Name = "UiQuestionLose";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnOk;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiQuestionLoseData ?? new UiQuestionLoseData();
			bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<VmQuestionLose>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
			// Build comes after every Bind so both click bindings are applied together.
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
			BtnOk = null;
			BtnClose = null;
			
			mData = null;
		}
		
		public UiQuestionLoseData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiQuestionLoseData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiQuestionLoseData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		private UiQuestionLoseData mPrivateData = null;
	}
}
