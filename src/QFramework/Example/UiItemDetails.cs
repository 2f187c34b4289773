/*
 * A list-row view for money-detail entries that writes its three Text fields directly in
 * SetItemData rather than through the binding set. It casts the item to ItemMoneyDetails and shows
 * remark, the formatted create_time and change_money. BindVm only forwards to the base class.
 * After Clear, the next SetItemData call throws, because the Text references are null.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
    public class UiItemDetails : UIElement
    {
        public Text TxtMsg;
        public Text TxtDate;
        public Text TxtCount;

        private BindingSet<UiItemDetails, VmItemDetails> bindingSet;

        /// <summary>
        /// Holds -1 until SetItemData records the row index it was last filled for.
        /// </summary>
        private int mItemDataIndex = -1;
        public override string ComponentName => "UiItemDetailsCoin";

        /// <summary>
        /// Drops the inspector references to the three Text components; SetItemData cannot run
        /// again until they are reassigned.
        /// </summary>
        public void Clear()
        {
            TxtMsg = null;
            TxtDate = null;
            TxtCount = null;
        }

        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            // The `as` cast gives null for any other item type, so the next line throws a
            // NullReferenceException instead of showing a partial row.
            ItemMoneyDetails item = itemData as ItemMoneyDetails;
            mItemDataIndex = itemIndex;
            TxtMsg.text = item.remark;
            TxtDate.text = item.create_time.LongDateTimeToDateTimeString();
            TxtCount.text = item.change_money;
        }

    }
}
