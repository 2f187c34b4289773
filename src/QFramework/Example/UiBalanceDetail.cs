/*
 * Detail page panel bound to the VmDetails instance taken from VmCenter. The back button invokes
 * that VM's handler, and the title text follows the VM's TxtTitle. Hiding sends EventUnderUi with
 * show false, and closing calls the VM's InitPageValue.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public partial class UiBalanceDetailData : UIPanelData
	{
	}
	public partial class UiBalanceDetail : UIPanel
	{
		public TextMeshProUGUI TxtTitle;
		public UnityEngine.UI.Button BtnBack;

		private BindingSet<UiBalanceDetail, VmDetails> bindingSet;

        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBalanceDetailData ?? new UiBalanceDetailData();
			bindingSet = this.CreateBindingSet<UiBalanceDetail, VmDetails>(VmCenter.GetVm<VmDetails>());
			bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// Build applies the bindings declared above; until it runs, the button and title are
			// not connected to the VM.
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
			TypeEventSystem.Send(new EventUnderUi() { show = false });
        }
		
		protected override void OnClose()
		{
			VmCenter.GetVm<VmDetails>().InitPageValue();
        }
    }
}
