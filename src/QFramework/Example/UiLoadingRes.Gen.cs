/*
 * Initialises the resource-loading panel. It stores the panel data, or a fresh default when the
 * argument is null or of another type, then binds the BarVal image's fill to the view model's bar
 * percentage. The lifecycle hooks do nothing.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLoadingResData : UIPanelData
	{
	}

    public partial class UiLoadingRes : UIPanel
    {
        private Loxodon.Framework.Binding.Builder.BindingSet<UiLoadingRes, VmLoadingRes> bindingSet;
        public const string Name = "UiLoadingRes";

        protected override void OnInit(IUIData uiData = null)
        {
	        mData = uiData as UiLoadingResData ?? new UiLoadingResData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmLoadingRes>());
            // Unity clamps fillAmount to 0..1, so a percentage outside that range shows as an
            // empty or full bar.
            bindingSet.Bind(BarVal).For(v => v.fillAmount).To(vm => vm.mBarPrecent.Value);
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
