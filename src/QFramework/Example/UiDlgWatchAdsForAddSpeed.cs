/*
 * Offers a rewarded ad on a popup and shows the coin rate for sped-up customers. Once the ad
 * reward arrives, the callback changes user power, closes the popup, reports to the server and
 * counts the watch.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
	public class VmDlgWatchAdsForAddSpeed : VmBase
	{
		public VmBtn BtnWatch = new VmBtn ();
		public VmBtn BtnClose = new VmBtn ();
		public VmString TxtLeaft = new VmString (); 
		public VmString TxtTips = new VmString (); 
		public VmBool GoShow = new VmBool (); 

		public VmDlgWatchAdsForAddSpeed()
		{
			BtnClose.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};
			BtnWatch.DelOnBtn = () => 
			{
				// Inside the reward callback, the power change, pop, toast, server request with
				// the returned id, counter increment and save run in that order.
				Singleton<AdsMgr>.Instance.ShowAdsForReward(16,id=>
				{
						// Passes the negated userpower.max from the home index data to
						// AddUserPower.
						MonoSingleton<DataMng>.Instance.AddUserPower(-(MonoSingleton<DataMng>.Instance.HomeIndex.data.userpower.max));
						BlackBg.Pop();
						Singleton<UiCenter>.Instance.ShowToast("能量已补满");
						WebCenter.ReqIndexAddPower(BtnWatch, id);
						DataMng.mUserData.CountCurAdsAddSpeed++;
						DataMng.SaveData();
				}, BtnWatch, null);
			};
		}

		public void ShowUi(bool is_text,int num)
		{
			BlackBg.Push<UiDlgWatchAdsForAddSpeed>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = "加速中的顾客金币收益X" + DataMng.mGlobalParams.data.RateAddSpeed;
			// GoShow takes is_text directly; num is not used here.
			GoShow.Value = is_text;
		}
	}

	public class UiDlgWatchAdsForAddSpeedData : UIPanelData
	{
		public UiDlgWatchAdsForAddSpeedData()
		{
		}
	}
}
