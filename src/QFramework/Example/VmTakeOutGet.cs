/*
 * View model for the takeout reward panel. ShowTakeoutGet enables collecting, opens the panel and
 * computes both the numeric and the display coin amounts. Close or collect hides the panel and
 * sends EventEndTakeOut. Collect also plays the coin animation and may advance the novice guide.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmTakeoutGet : VmBase
	{
	    /// <summary>
	    /// Holds the rate-adjusted coin count that ShowAnim passes to MoveCoin.
	    /// </summary>
	    public long mNumber;
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnGet = new VmBtn();
		public VmString TxtGetCoin = new VmString();
	    public string getType="";
		public VmTakeoutGet()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiTakeoutGet>();
	            TypeEventSystem.Send<EventEndTakeOut>();
			};
			BtnGet.DelOnBtn = () =>
			{
	            UIKit.HidePanel<UiTakeoutGet>();
	            ShowAnim();
	            TypeEventSystem.Send<EventEndTakeOut>();
	            // Shows guide step 5 only for a novice whose current guide step is above 0.
	            if (MonoSingleton<DataMng>.Instance.IsGreenHand() && DataMng.mUserData.StepCurNovice > 0)
	            {
	                VmCenter.GetVm<VmNewGuide>().ShowStep05();
	            }
			};
		}
	    public void ShowTakeoutGet(float num,string type)
	    {
	        BtnGet.SetEnable(true);
			UIKit.OpenPanel<UiTakeoutGet>();
	        getType = type;
	        // Both amounts derive from the same num; the display text falls back to empty when
	        // CoinRate returns null.
	        mNumber = MonoSingleton<DataMng>.Instance.GetCoinRate(num);
	        TxtGetCoin.Value = MonoSingleton<DataMng>.Instance.CoinRate(num) ?? "";
	    }
		public void ShowAnim()
		{
			var ui = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
			// Opens the home animation panel and moves mNumber coins, with 2 as the second
			// argument.
			ui.MoveCoin(mNumber, 2);
		}
	}
}
