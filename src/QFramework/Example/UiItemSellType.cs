/*
 * Shows one required food of an order with its progress. VmItemSellType turns an ItemSellType into
 * an icon name, a "have/need" label and a fill ratio. UiItemSellType binds these values to a
 * sprite loader, a Text and an Image fill amount.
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
    public class VmItemSellType : VmBase
    {
        public VmString Icon = new VmString();
        public VmFloat Bar = new VmFloat();
        public VmString TxtPragrass = new VmString();
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            ItemSellType item = val as ItemSellType;

            Icon.Value = item.thumb;
            TxtPragrass.Value =  string.Format("{0}/{1}", item.have_num, item.num);

            // The float cast avoids integer division. For example, have_num 3 and num 4 give 0.75,
            // where integer division would give 0. The label still reads "3/4".
            Bar.Value = (float)item.have_num / item.num;
        }
    }

    public class UiItemSellType : UIElement
    {
        private BindingSet<UiItemSellType, VmItemSellType> bindingSet;

        public AsyncSpriteLoader Icon;
        public Image Bar;
        public Text TxtPragrass;
        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemSellType"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemSellType, VmItemSellType>((VmItemSellType)viewmode);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            // The ratio becomes Image.fillAmount, which Unity clamps to 0 through 1. So having 6
            // of 4 draws a full bar, while the label shows "6/4".
            bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.Bar.Value);      
            bindingSet.Bind(TxtPragrass).For(v => v.text).To(vm => vm.TxtPragrass.Value);        
            bindingSet.Build();
        }
    }
}
