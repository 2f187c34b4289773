/*
 * Displays one required-item slot for a staple. BindVm feeds the icon name, level text and
 * plus-sign visibility from VmItemStapleNeed, and binds two bool flags to this component's
 * SetMaterial and SetMaterialNo setters. Those setters act only when given true, so the view model
 * switches the icon between IconMaterial and the default material by raising one flag or the
 * other.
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
    public class UiItemStapleNeed : UIElement
    {
        BindingSet<UiItemStapleNeed, VmItemStapleNeed> bindingSet;

        public AsyncSpriteLoader Icon;
        public Text TxtLevel;
        public Image ImgPlus;
        public Material IconMaterial;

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
                return "UiItemStapleNeed";
            }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemStapleNeed, VmItemStapleNeed>(viewmode as VmItemStapleNeed);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);

            bindingSet.Bind(ImgPlus.gameObject).For(v => v.activeSelf).To(vm => vm.ShowPlus.Value);

            // Binding to this component's own properties lets the view model swap the icon
            // material without holding a reference to the Image.
            bindingSet.Bind(this).For(v => v.SetMaterial).To(vm => vm.OnSetMaterial.Value);
            bindingSet.Bind(this).For(v => v.SetMaterialNo).To(vm => vm.OnSetMaterialNo.Value);
            bindingSet.Build();
        }
        public bool SetMaterial
        {
            get { return true; }
            set
            {
                if (value)
                {
                    // Icon's GameObject must also carry an Image, or this assignment fails.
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
                    Icon.GetComponent<Image>().material = null;
                }
            }
        }
    }
}
