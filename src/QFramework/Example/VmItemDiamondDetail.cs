/*
 * Fills a diamond-detail row from an ItemDiamondDetail. It shows remark as the type,
 * change_diamond converted to text, and the formatted create_time.
 */
using UnityEngine;
using QFramework;

namespace QFramework.Example
{
    public class VmItemDiamondDetail : VmBase
    {
        public VmString TxtType = new VmString();
        public VmString TxtPrice = new VmString();
        public VmString TxtCreateTime = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemDiamondDetail item = val as ItemDiamondDetail;
            TxtType.Value = item.remark;
            TxtPrice.Value = $"{item.change_diamond}";
            TxtCreateTime.Value = item.create_time.LongDateTimeToDateTimeString();
        }
    }
}
