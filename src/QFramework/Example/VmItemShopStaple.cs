/*
 * Holds the display state for a shop entry, which SetItem fills from an ItemShopStaple: the
 * thumbnail name, a red level text and the price. It also installs a click handler that opens the
 * buy popup and hands the item to the VmShopBuy view model.
 */
using Loxodon.Framework.Binding.Collections;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{

	public class VmItemShopStaple : VmBase
	{
		private ItemShopStaple item;
		public  VmString Icon = new VmString();
		public  VmString TxtLevel = new VmString();
		public  VmString TxtPrice = new VmString();
		public  VmBool IsClick = new VmBool(false);
		public  VmBtn BtnClick = new VmBtn();
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			item = val as ItemShopStaple;
			Icon.Value = item.thumb;
			TxtLevel.Value = string.Format("<color=#FF2C33>{0}级</color>",item.staple_level );
			TxtPrice.Value = string.Format("{0}",item.seller_price );
			BtnClick.DelOnBtn = () =>{
				Debug.Log("Click");
				BlackBg .Push <UiShopBuy>(UILevel.PopUI ,null,UILevel.PopUI );
				VmCenter .GetVm <VmShopBuy>().ShopBuyStaple (item);
				// Leaves the button interactable after the popup opens.
				BtnClick.Interactable.Value = true;
			};
		}
    }
}
