/*
 * Initialises the log panel. It stores its data, or a default when the argument is null or of
 * another type, then binds the clear button's click to the view model's OnBtnClear and the log
 * text to TxtLog.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLogData : UIPanelData
	{
	}

    public partial class UiLog : UIPanel
    {
        private Loxodon.Framework.Binding.Builder.BindingSet<UiLog, VmLog> bindingSet;
        public const string Name = "UiLog";

        protected override void OnInit(IUIData uiData = null)
        {
	        mData = uiData as UiLogData ?? new UiLogData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmLog>());
            bindingSet.Bind(BtnClear).For(v => v.onClick).To(vm => vm.OnBtnClear);
            bindingSet.Bind(TxtLog).For(v => v.text).To(vm => vm.TxtLog.Value);
            // Build runs after every Bind call, so all the bindings take effect together.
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
    }
}
