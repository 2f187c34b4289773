/*
 * Turns an ItemFriendTributeRank into display strings for a ranking row: head image name,
 * nickname, tribute total with a 元 suffix, and a one-based place built from the index.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;

	[Serializable]
	public class VmItemFriendShipRank: VmBase
	{
		public VmString IconSprite = new VmString();
		public VmString TxtTotalNum = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtIndex = new VmString();
       public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var data = val as ItemFriendTributeRank;
            IconSprite.Value = data.head_img;
            TxtName.Value = data.user_nickname;
            // A tribute_total of 88 shows as 88元, and index 0 produces place 1.
            TxtTotalNum.Value = string.Format("{0}元", data.tribute_total);
            TxtIndex.Value = string.Format("{0}", index+1);//数据是排序不用判断 直接加就行
        }
        
        
	}

}
