/*
 * Displays one withdrawal amount option. BindVm shows the amount text, shows FirstMark only while
 * the view model's IsOnce flag is set, and ties the toggle to IsSelect both ways and to the view
 * model's toggle handler.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemWallet : UIElement
    {
        public Text TxtMoney;
        public RectTransform FirstMark;
        public Toggle Tog;

        /// <summary>
        /// Drops the text and marker references. BindVm dereferences FirstMark, so it must not run
        /// after Clear.
        /// </summary>
        public void Clear()
        {
            TxtMoney = null;
            FirstMark = null;
        }
        public override string ComponentName
        {
            get
            {
                return "UiItemWallet";
            }
        }

        void Awake()
        {
        }
        protected override void OnBeforeDestroy()
        {

        }
        private BindingSet<UiItemWallet, VmItemWallet> bindingSet;
        public override void BindVm(VmBase viewmode)
        {
            
            base.BindVm(viewmode);

            bindingSet = this.CreateBindingSet<UiItemWallet, VmItemWallet>(viewmode as VmItemWallet);
            bindingSet.Bind(TxtMoney).For(v => v.text).To(vm => vm.TxtMoney.Value);
            bindingSet.Bind(FirstMark.gameObject).For(v => v.activeSelf).To(vm => vm.IsOnce.Value);
            // The toggle state is two-way, so selecting the option in the UI also sets IsSelect.
            bindingSet.Bind(Tog).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.IsSelect.Value);
            bindingSet.Bind(Tog).For(v => v.onValueChanged).To<bool>(vm => vm.Tog.OnTog);
            bindingSet.Build();
        }
    }
}
