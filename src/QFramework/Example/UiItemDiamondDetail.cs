/*
 * A view for diamond-detail rows that binds three Text components to the matching VmString fields
 * of a VmItemDiamondDetail. The VM's SetItem supplies the values.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiItemDiamondDetail : UIElement
    {
        private BindingSet<UiItemDiamondDetail, VmItemDiamondDetail> bindingSet;
        public Text TxtType;
        public Text TxtPrice;
        public Text TxtCreateTime;
        
        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName => "UiItemDiamondDetail";

        /// <summary>
        /// The bindings are only created here, so the texts stay unchanged until BindVm runs; Build
        /// must come after every Bind call.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemDiamondDetail, VmItemDiamondDetail>(viewmode as VmItemDiamondDetail);
            bindingSet.Bind(TxtType).For(v => v.text).To(vm => vm.TxtType.Value);
            bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(TxtCreateTime).For(v => v.text).To(vm => vm.TxtCreateTime.Value);
            bindingSet.Build();
        }
    }
}
