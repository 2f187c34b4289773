/*
 * View model for the prosperity-gain tip. ShowProsperousAddSuccedTip pushes the panel and fills in
 * the amount. The OK button then passes that stored amount to UiHomeAnim.
 */
using Loxodon.Framework.Commands;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	// 代码生成器不会再次生成
	public class VmProsperousAddSuccedTip : VmBase
	{
		public long mNumber;
		public VmString TxtAddNum = new VmString ();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOk = new VmBtn();
		public VmProsperousAddSuccedTip()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable();
				BlackBg.Pop();
			};
			BtnOk.DelOnBtn = () =>
			{
				BtnOk.SetEnable();
				UIKit.OpenPanel<UiHomeAnim>();
				// UiHomeAnim is moved to the last sibling, so it draws above its siblings before
				// MoveProsperity runs.
				UIKit.GetPanel<UiHomeAnim>().transform.SetAsLastSibling();
				UIKit.GetPanel<UiHomeAnim>().MoveProsperity(mNumber, 7);
				BlackBg.Pop();
			};
		}
		public void ShowProsperousAddSuccedTip(long num)
        {
			BlackBg.Push<UiProsperousAddSuccedTip>();
			// The amount is kept for BtnOk. For num 50, the text ends with +50 inside a rich-text
			// color tag.
			mNumber = num;
			TxtAddNum.Value = string.Format("恭喜获得繁荣度<color=#DF6643>+{0}</color>", num);
		}
	}
}
