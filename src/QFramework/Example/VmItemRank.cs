/*
 * Prepares a ranking row from an ItemRank: head image, nickname, one-based place, and a value text
 * whose kind follows the rank list type in DataMng.mRankInfo.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;

	[Serializable]
	public class VmItemRank: VmBase
	{
		public VmString IconSprite = new VmString();
		public VmString TxtIndex = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtVol = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var value = val as ItemRank;
            IconSprite.Value = value.head_img;
            TxtName.Value = value.user_nickname;
            TxtIndex.Value = string.Format("{0}", index+1);//数据是排序不用判断 直接加就行
            // Type 0 shows prosperity through Coin2Str, with a null result as empty text, and type
            // 1 shows amount with a 元 suffix. Any other type leaves TxtVol as it was.
            switch (DataMng.mRankInfo.data.type)
            {
                case 0:
                    TxtVol.Value = DataMng.Instance.Coin2Str(value.prosperity, 0) ?? "";
                    break;
                case 1:
                    TxtVol.Value = string.Format("{0}元", value.amount);
                    break;

            }


        }

    }

}
