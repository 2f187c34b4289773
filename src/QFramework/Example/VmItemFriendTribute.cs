/*
 * Prepares a friend tribute row: the head image name, the earnings with a 元 suffix, and a claim
 * action for that tribute.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;

	[Serializable]
	public class VmItemFriendTribute: VmBase
	{
		public VmString IconSprite = new VmString();
		public VmString TxtGetNum = new VmString();
		public VmBtn BtnGet = new VmBtn();
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemFriendTribute;
            IconSprite.Value = item.head_img;
            TxtGetNum.Value = string.Format("{0}元", item.earnings);
            // The click handler captures this item, so pressing the button claims by this item's
            // id and passes the button itself to UiCenter.
            BtnGet.DelOnBtn = () =>
            {
                UiCenter.Instance.GetTributeReceive(BtnGet, item.id);
            };
        }
	}

}
