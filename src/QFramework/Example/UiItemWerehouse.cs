/*
 * Displays one warehouse snack entry. BindVm binds the icon name and the name-and-count text, and
 * lets the view model toggle the icon material through the SetMaterial and SetMaterialNo setters.
 * It also binds the decompose button's interactable state and click to the view model's VmBtn.
 * Each setter acts only when assigned true: SetMaterial applies IconMaterial, and SetMaterialNo
 * restores the Image's default.
 */
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemWerehouse : UIElement
    {
        BindingSet<UiItemWerehouse, VmItemWerehouse> bindingSet;

        public AsyncSpriteLoader Icon;
        public Text TxtNameAndNum;
        public Material IconMaterial;
        public Button BtnDecomp;

        void Awake()
        {
            
        }
        protected override void OnBeforeDestroy()
        {

        }
        public override string ComponentName
        {
            get
            {
                return "UiItemWerehouse";
            }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemWerehouse, VmItemWerehouse>(viewmode as VmItemWerehouse);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtNameAndNum).For(v => v.text).To(vm => vm.TxtNameAndNum.Value);

            bindingSet.Bind(this).For(v => v.SetMaterial).To(vm => vm.OnSetMaterial.Value);
            bindingSet.Bind(this).For(v => v.SetMaterialNo).To(vm => vm.OnSetMaterialNo.Value);

            // The view model's click handlers set Interactable back to true after each press.
            bindingSet.Bind(BtnDecomp).For(v => v.interactable).To(vm => vm.BtnDecomp.Interactable.Value);
            bindingSet.Bind(BtnDecomp).For(v => v.onClick).To(vm => vm.BtnDecomp.OnBtn);
            bindingSet.Build();
        }
        /// <summary>
        /// The getter always returns true; only the setter matters, and false is ignored.
        /// </summary>
        public bool SetMaterial
        {
            get { return true; }
            set
            {
                if (value)
                {
                    Icon.GetComponent<Image>().material = IconMaterial;
                }
            }
        }
        public bool SetMaterialNo
        {
            get { return true; }
            set
            {
                if (value)
                {
                    // With a null material, the Image falls back to its default UI material.
                    Icon.GetComponent<Image>().material = null;

                }
            }
        }
    }
}
