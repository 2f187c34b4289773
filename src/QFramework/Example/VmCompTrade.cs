/*
 * Holds the trade panel's state, a price list index and the item being sold. It also clamps that
 * index when the minus and add buttons are pressed.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmCompTrade : VmBase
	{
		public VmString IconStaple = new VmString();
		public VmString TxtStapleName = new VmString();
		public VmString TxtDiaNum = new VmString();
		public VmString TxtTradeTip = new VmString();
		public VmBtn BtnMinus = new VmBtn();
		public VmBtn BtnAdd = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		
		private ItemStaple mItem;
		private VmInt CurIndex = new VmInt(0);
		
		public VmCompTrade()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				UiCenter.Instance.CompTrade(mItem,CurIndex.Value, BtnOK);
			};
			BtnMinus.DelOnBtn = () =>
			{
				// At index 0 a press moves to -1 and shows price 0; the second check then resets
				// the index to 0 and shows a toast.
				if (CurIndex.Value >= 0)
				{
					CurIndex.Value -= 1;
					TxtDiaNum.Value = string.Format("{0}钻石", mItem.price_select[CurIndex.Value>=0? CurIndex.Value:0]);
				}
				if (CurIndex.Value < 0)
				{
					CurIndex.Value = 0;
					UiCenter.Instance.ShowToast("售价不能再低了");
				}
			};
			BtnAdd.DelOnBtn = () =>
			{
				// With 5 prices at index 4, a press moves to 5 and shows price 4; the next check
				// clamps back to 4 and shows a toast.
				if (CurIndex.Value <= mItem.price_select.Count - 1)
				{
					CurIndex.Value += 1;
					TxtDiaNum.Value = string.Format("{0}钻石", mItem.price_select[CurIndex.Value<=mItem.price_select.Count-1? CurIndex.Value:mItem.price_select.Count-1]);
				}
				if (CurIndex.Value > mItem.price_select.Count - 1)
				{
					CurIndex.Value = mItem.price_select.Count - 1;
					UiCenter.Instance.ShowToast("售价不能再高了");
				}
			};
		}

		public void UpdateTrade(ItemStaple item)
		{
			mItem = item;
			IconStaple.Value = item.thumb;
			TxtStapleName.Value = item.title;
			// Starts at the middle price, for example index 2 of 5. Any price equal to
			// seller_min_price overrides it, and the last match wins. An empty price_select fails
			// at the indexing below.
			CurIndex.Value = item.price_select.Count / 2;
			TxtDiaNum.Value = string.Format("{0}钻石", item.price_select[item.price_select.Count / 2]);
			for (int i = 0; i < item.price_select.Count; i++)
			{
				if (item.price_select[i] == item.seller_min_price)
				{
					CurIndex.Value = i;
					TxtDiaNum.Value = string.Format("{0}钻石", item.seller_min_price);
				}
			}
			TxtTradeTip.Value = "售卖成功降扣除5%钻石作为手续费。";
		}

		public void BtnReactive()
		{
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
			if (mItem != null)
			{
				BtnMinus.Interactable.Value = CurIndex.Value >= 0;
				BtnAdd.Interactable.Value = CurIndex.Value <= mItem.price_select.Count - 1;
			}
		}

	}
}
