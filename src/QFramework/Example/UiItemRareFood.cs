/*
 * Shows a rare dish with its price and a row of required ingredients. The view model fills bound
 * strings from an ItemRareFood, builds one child view model per ingredient, and wires a click that
 * opens the dish window. UiItemRareFood binds these values to its texts, the sprite loader, the
 * button and a nested list.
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
    public class VmItemRareFood : VmBase
    {
        public VmString Icon = new VmString();

        public VmString TxtName = new VmString();

        public VmString TxtPrice = new VmString();

        public VmBool IsClick = new VmBool(false);

        public VmBtn BtnClick = new VmBtn();

        public VmList mList = new VmList();

        /// <summary>
        /// Kept as a field because the click closure below reads it. This way the window always
        /// opens for the item from the latest SetItem.
        /// </summary>
        ItemRareFood item = null;
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            item = val as ItemRareFood;

            Icon.Value = item.thumb;
            TxtName.Value = item.title;
            // is_seller is an integer here and is compared with 1. A 0, or any other value, shows
            // desc instead of the price label.
            if (item.is_seller == 1)
            {
                TxtPrice.Value = "<color=#205B97>售价:</color><color=#F54640>" + item.price + "元</color>";
            }
            else
            {
                TxtPrice.Value = item.desc;
            }

            // Reassigned on every SetItem, so only one handler is ever attached. After opening the
            // window, the handler sets Interactable back to true.
            BtnClick.DelOnBtn = () =>
            {
                Debug.Log("Click");
                UiCenter.Instance.ShowRareFoodWin(item);
                BtnClick.Interactable.Value = true;
            };
            // Creates one VmItemStapleNeed for each entry of staple_array, in order. The trimming
            // step below depends on that order.
            mList.SetListItem<ItemStapleNeed, VmItemStapleNeed>(item.staple_array);
            // Picks the last ingredient entry so its plus sign can be hidden; with three
            // ingredients that is index 2. An empty list has no entry to hide and is skipped.
            if (mList.Value.Count > 0)
            {
                VmItemStapleNeed vm = mList.Value[mList.Value.Count - 1] as VmItemStapleNeed;
                vm.SetPlus(false);
            }
        }
    }

    public class UiItemRareFood : UIElement
    {
        private BindingSet<UiItemRareFood, VmItemRareFood> bindingSet;

        public CL.AsyncSpriteLoader Icon;
        public Text TxtName;

        public Text TxtPrice;
        public Button BtnClick;

        public CL.CUiList StapleList;

        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemRareFood"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemRareFood, VmItemRareFood>((VmItemRareFood)viewmode);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
            // Passes the list of ingredient view models to StapleList as its ListVm, so the nested
            // list follows whatever SetItem built.
            bindingSet.Bind(StapleList).For(v => v.ListVm).To(vm => vm.mList.Value);
            bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
            bindingSet.Build();
        }
    }
}
