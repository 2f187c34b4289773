/*
 * Shows one required food inside the order tip popup as an icon and a label. VmItemSellTip reads
 * the novice thumbnail and count from an ItemSellType. UiItemSellTip binds both values to a sprite
 * loader and a Text.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static QFramework.Example.MonoSingleton<UiCore>;
using CL;

namespace QFramework.Example
{
    public class VmItemSellTip : VmBase
    {
        public VmString Icon = new VmString();
         public VmString TxtNum = new VmString();
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            ItemSellType item = val as ItemSellType;

            Icon.Value = item.novice_thumb;
            // The count is written first, and a non-empty novice_desc then replaces it. For
            // example, num 5 with an empty novice_desc shows "5", while any description text shows
            // that text instead.
            TxtNum.Value = string.Format("{0}", item.num);
            if (!string.IsNullOrEmpty(item.novice_desc))
            {
                TxtNum.Value = item.novice_desc;
            }
        }
    }

    public class UiItemSellTip : UIElement
    {
        private BindingSet<UiItemSellTip, VmItemSellTip> bindingSet;

        public AsyncSpriteLoader Icon;
        public Text TxtNum;
        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemSellTip"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            // The view model is cast to VmItemSellTip, and both bindings only take effect once
            // Build runs.
            bindingSet = this.CreateBindingSet<UiItemSellTip, VmItemSellTip>((VmItemSellTip)viewmode);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);        
            bindingSet.Build();
        }
    }
}
