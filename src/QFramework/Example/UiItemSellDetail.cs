/*
 * Formats one sale-log entry as a title, a price with a currency suffix and a creation time.
 * VmItemSellDetail builds these as bindable strings. UiItemSellDetail adds no bindings in BindVm
 * and writes the same three values straight into its Text components in SetItemData.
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
    public class VmItemSellDetail : VmBase
    {
        public VmString TxtIndex = new VmString();

        public VmString TxtPrice = new VmString();

        public VmString TxtCreateTime = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            ItemSellLog item = val as ItemSellLog;
            // A null title becomes an empty string. create_time is converted by
            // CLMath.LongDateTimeToDateTimeString using the pattern "yyyy-MM-dd HH:mm:ss".
            TxtIndex.Value = item.title ?? "";
            TxtPrice.Value = string.Format("{0}元", item.price);
            TxtCreateTime.Value = CLMath.LongDateTimeToDateTimeString(item.create_time,"yyyy-MM-dd HH:mm:ss");
        }
    }

    public class UiItemSellDetail : UIElement
    {
        private BindingSet<UiItemSellDetail, VmItemSellDetail> bindingSet;
        /// <summary>
        /// Holds -1 until SetItemData runs, then the index of the row last assigned.
        /// </summary>
        private int mItemDataIndex = -1;
        public Text TxtIndex;
        public Text TxtPrice;
        public Text TxtCreateTime;

        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemSellDetail"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        /// <summary>
        /// Reproduces the view model's formatting directly on the components, since no binding
        /// exists for this view.
        /// </summary>
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            ItemSellLog item = itemData as ItemSellLog;
            mItemDataIndex = itemIndex;
            TxtIndex.text = item.title ?? "";
            TxtPrice.text = string.Format("{0}元", item.price);
            TxtCreateTime.text = CLMath.LongDateTimeToDateTimeString(item.create_time, "yyyy-MM-dd HH:mm:ss");
        }
    }
}
