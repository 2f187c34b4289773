/*
 * Displays one staple level entry. BindVm feeds two text fields from the view model's single level
 * string and routes the toggle's value changes to the view model's toggle handler. The toggle's on
 * state is bound two-way to both the toggle's Interactable flag and IsSelect, so a click writes
 * both and either one can flip the toggle.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemStapleLevel : UIElement
    {
        public TextMeshProUGUI TxtLevel;
        public TextMeshProUGUI TxtLevelCM;
        public Toggle Tog;

        public void Clear()
        {
            TxtLevel = null;
        }
        public override string ComponentName
        {
            get
            {
                return "UiItemStapleLevel";
            }
        }

        void Awake()
        {
        }
        protected override void OnBeforeDestroy()
        {

        }
        private BindingSet<UiItemStapleLevel, VmItemStapleLevel> bindingSet;
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);

            bindingSet = this.CreateBindingSet<UiItemStapleLevel, VmItemStapleLevel>(viewmode as VmItemStapleLevel);
            // TxtLevel and TxtLevelCM both read the same view-model string, so they change
            // together.
            bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
            bindingSet.Bind(TxtLevelCM).For(v => v.text).To(vm => vm.TxtLevel.Value);
            bindingSet.Bind(Tog).For(v => v.onValueChanged).To<bool>(vm => vm.TogLevel.OnTog);
            bindingSet.Bind(Tog).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogLevel.Interactable.Value).TwoWay();

            bindingSet.Bind(Tog).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.IsSelect.Value);
            bindingSet.Build();
        }
        /// <summary>
        /// A write-only switch for the level text colour. Assigning true sets face colour (72, 122,
        /// 161), assigning false changes nothing, and reading always gives true.
        /// </summary>
        public bool SetTogColorOn
        {
            get { return true; }
            set
            {
                if (value)
                {
                    TxtLevel.faceColor = new Color32(72, 122, 161, 255);
                }
            }
        }
        /// <summary>
        /// The counterpart of SetTogColorOn: assigning true sets the pale face colour (217, 245,
        /// 254), and false is ignored.
        /// </summary>
        public bool SeTogColorOff
        {
            get { return true; }
            set
            {
                if (value)
                {
                    TxtLevel.faceColor = new Color32(217, 245, 254, 255);
                }
            }
        }
    }
}
