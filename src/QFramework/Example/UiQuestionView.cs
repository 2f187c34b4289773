/*
 * The question popup binds its close button, question and reward-tip texts, two answer toggles and
 * an option list in OnInit to the VmQuestionView instance, which owns all question logic. Panel
 * data is handled as in the other question panels: an empty data object is created on first read
 * and mirrored into mUIData.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using Loxodon.Framework.Binding;
using UnityEngine.UI;

namespace QFramework.Example
{
	public  class UiQuestionViewData : UIPanelData
	{
	}
	public class UiQuestionView : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiQuestionView, VmQuestionView> bindingSet;
		public CL.CUiList mList;
		public UnityEngine.UI.Toggle toggle01;
		public UnityEngine.UI.Toggle toggle02;
		public const string Name = "UiQuestionView";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtQuestion;
		[SerializeField]
		public UnityEngine.UI.Text TxtTip;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiQuestionViewData ?? new UiQuestionViewData();
			bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<VmQuestionView>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TxtQuestion).For(v => v.text).To(vm => vm.TxtQuestion.Value);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			// Each toggle sends its value changes to the view model's handler and takes its
			// checked state from the view model's Interactable value. When
			// VmQuestionView.ShowQuestionView sets that value to false, both toggles are unchecked
			// before a new question appears.
			bindingSet.Bind(toggle01).For(v => v.onValueChanged).To(vm => vm.tog01.OnTog);
			bindingSet.Bind(toggle01).For(v => v.isOn).To(vm => vm.tog01.Interactable.Value);
			bindingSet.Bind(toggle02).For(v => v.onValueChanged).To(vm => vm.tog02.OnTog);
			bindingSet.Bind(toggle02).For(v => v.isOn).To(vm => vm.tog02.Interactable.Value);
			// The list's ListVm follows the view model's mList, which GetData fills with the
			// current question's options.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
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
			TxtQuestion = null;
			TxtTip = null;
			
			mData = null;
		}
		
		public UiQuestionViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiQuestionViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiQuestionViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		private UiQuestionViewData mPrivateData = null;
	}
}
