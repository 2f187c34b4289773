/*
 * Fills a friend-tribute log row from an ItemFriendTributeLog, showing the day as text and the
 * earnings with a "元" suffix.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemFriendShipLog : VmBase
    {

        public VmString TxtTime = new VmString();
        public VmString TxtNum = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemFriendTributeLog tributeLog = val as ItemFriendTributeLog;
            TxtTime.Value = $"{tributeLog.day}";
            TxtNum.Value = $"{tributeLog.earnings}元";
        }
    }
}
