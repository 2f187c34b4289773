/*
 * Drives the listing-result tip: a waiting state with locked buttons, then a success state with
 * buttons enabled.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmCompTradeTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString IconStaple = new VmString();
		public VmString TxtTradeStatus = new VmString();
		public VmString TxtTradeTips = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		
		public VmCompTradeTip()
		{
			// Both buttons start locked, so the tip cannot be closed before a result arrives.
			BtnClose.Interactable.Value = false;
			BtnClose.DelOnBtn = () =>
			{
				// Text is reset before the panel closes so the next opening does not show the old
				// result.
				RestTxt();
				BlackBg.Pop();
			};
			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () =>
			{
				RestTxt();
				BlackBg.Pop();
			};
		}

		public void RestTxt()
		{
			TxtTitle.Value = "交易";
			TxtTradeStatus.Value = "......";
			TxtTradeTips.Value = "";
		}

		public void UpdateWaitTip(ItemStaple item)
		{
			TxtTitle.Value = "交易";
			IconStaple.Value = item.thumb;
			TxtTradeStatus.Value = "请稍后";
			TxtTradeTips.Value = "";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}

		public void UpdateSuccTip(ItemStaple item)
		{
			TxtTitle.Value = "上架成功";
			IconStaple.Value = item.thumb;
			TxtTradeStatus.Value = "<color=#FF5158>恭喜！上架成功！</color>";
			TxtTradeTips.Value = "请等待玩家购买，若一天内无人购买，物品将自动返回仓库。";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}
		
	}
}
