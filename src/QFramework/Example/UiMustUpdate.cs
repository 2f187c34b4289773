/*
 * Binds the force-update panel's text, update button and progress slider to the VmMustUpdate that
 * VmCenter supplies, so the panel only displays state and forwards clicks.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// 强制更新界面: 更新说明, 更新按钮, 下载进度
	/// </summary>
	public class UiMustUpdate : UIPanel
	{
		public Text TxtTip;
		public Button BtnUpdate;
		public Slider Progress;

		private BindingSet<UiMustUpdate, VmMustUpdate> bindingSet;

		protected override void OnInit(IUIData uiData = null)
		{
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmMustUpdate>());
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(BtnUpdate).For(v => v.onClick).To(vm => vm.BtnUpdate.OnBtn);
			bindingSet.Bind(BtnUpdate).For(v => v.interactable).To(vm => vm.BtnUpdate.Interactable.Value);
			bindingSet.Bind(Progress).For(v => v.value).To(vm => vm.Progress.Value);
			// None of the bindings above take effect until Build runs.
			bindingSet.Build();
		}

		protected override void ClearUIComponents()
		{
			// Cleared so the panel keeps no references to its widgets after cleanup.
			TxtTip = null;
			BtnUpdate = null;
			Progress = null;
		}
	}
}
