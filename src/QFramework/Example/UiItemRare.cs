/*
 * Pairs a view model and a view for a special snack entry that can offer a sell action. SetItem
 * turns an ItemSnackSpecail into icon, title and price strings. UiItemRare binds those strings and
 * the button to its components. Clicks run a handler fixed in the constructor, which decides at
 * click time whether to open the sell confirmation or only show a toast.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static QFramework.Example.MonoSingleton<UiCore>;

namespace QFramework.Example
{
    public class VmItemRare : VmBase
    {
        public VmString Icon = new VmString();

        public VmString TxtName = new VmString();

        public VmString TxtPrice = new VmString();

        public VmBtn BtnSell = new VmBtn();

        public VmItemRare()
        {
            // The handler reads mItem when clicked, not when built, so it always acts on whichever
            // item SetItem assigned last. It first calls SetEnable(true) on the button.
            BtnSell.DelOnBtn = () => {
                BtnSell.SetEnable(true);
                var item = mItem as ItemSnackSpecail;
                // For a seller item, a count of zero or less only shows a toast. Any positive
                // count opens VmSellConfirm, passing this view model. A non-seller item skips the
                // block and gets a different toast.
                if (item.is_seller) {
                    if (item.num<=0) {
                        UiCenter.Instance.ShowToast("你还没有此小吃");
                    } else {
                        VmCenter.GetVm<VmSellConfirm>().ShowUi(this);
                    }
                    return;
                }
                UiCenter.Instance.ShowToast("特效小吃无法售卖");
            };
        }

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            ItemSnackSpecail item = val as ItemSnackSpecail;

            Icon.Value = item.thumb;
            TxtName.Value = item.title;
            // Seller items get a two-colour rich-text label built from price; for example, a price
            // of 12 ends in "12元". Other items show desc instead.
            if (item.is_seller)
            {
                TxtPrice.Value = "<color=#79411B>售价:</color><color=#F54640>" + item.price + "元</color>";
            }
            else {
                TxtPrice.Value = item.desc;
            }
        }
    }

    public class UiItemRare : UIElement
    {
        private BindingSet<UiItemRare, VmItemRare> bindingSet;

        public CL.AsyncSpriteLoader Icon;
        public Text TxtName;
        public Text TxtPrice;
        public Button BtnSell;

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemRare"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            // Icon, both texts, the click event and the interactable flag follow the view model.
            // Build comes last so that every Bind above it takes effect.
            bindingSet = this.CreateBindingSet<UiItemRare, VmItemRare>((VmItemRare)viewmode);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
            bindingSet.Bind(BtnSell).For(v => v.interactable).To(vm => vm.BtnSell.Interactable.Value);
            bindingSet.Build();
        }
    }
}
