/*
 * Binds the guide panel to VmCenter's VmNewGuide: the step text, the hand's position and
 * visibility, and the skip and rent buttons' clicks, interactable state and, for rent, visibility.
 * All guide logic lives in the view model.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// 新手引导界面: 当前步骤的提示, 指向顾客的手, 租摊位和跳过按钮
	/// </summary>
	public class UiNewGuide : UIPanel
	{
		public Text TxtStep;
		public Transform Hand;
		public Button BtnSkip;
		public Button BtnRent;

		private BindingSet<UiNewGuide, VmNewGuide> bindingSet;

		protected override void OnInit(IUIData uiData = null)
		{
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmNewGuide>());
			bindingSet.Bind(TxtStep).For(v => v.text).To(vm => vm.TxtStep.Value);
			// Transform.position is in world space, so PosHand must hold world coordinates.
			bindingSet.Bind(Hand).For(v => v.position).To(vm => vm.PosHand.Value);
			bindingSet.Bind(Hand.gameObject).For(v => v.activeSelf).To(vm => vm.ShowHand.Value);
			bindingSet.Bind(BtnSkip).For(v => v.onClick).To(vm => vm.BtnSkip.OnBtn);
			bindingSet.Bind(BtnSkip).For(v => v.interactable).To(vm => vm.BtnSkip.Interactable.Value);
			bindingSet.Bind(BtnRent).For(v => v.onClick).To(vm => vm.BtnRent.OnBtn);
			bindingSet.Bind(BtnRent).For(v => v.interactable).To(vm => vm.BtnRent.Interactable.Value);
			bindingSet.Bind(BtnRent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowRent.Value);
			// None of the bindings above take effect until Build runs.
			bindingSet.Build();
		}

		protected override void ClearUIComponents()
		{
			TxtStep = null;
			Hand = null;
			BtnSkip = null;
			BtnRent = null;
		}
	}
}
