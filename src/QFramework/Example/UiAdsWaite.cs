/*
 * Wait panel for ad loading. Opening it sets its text, clears AdsMgr.IsOffTime, moves it to the
 * front and starts a timer of AdsOutTime seconds. When the timer runs out, GoToFailed sets the
 * off-time flag through AdsMgr, changes the text and hides the panel half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;

namespace QFramework.Example
{
	public partial class UiAdsWaiteData : UIPanelData
	{
	}
	public partial class UiAdsWaite : UIPanel
	{
		public Text Txt;


        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiAdsWaiteData ?? new UiAdsWaiteData();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Cancels a timeout or hide still pending from an earlier open, so only one timer
			// runs.
			CancelInvoke();
			Txt.text = "广告正在加载中，请稍后……";
			AdsMgr.IsOffTime = false;
			this.transform.SetAsLastSibling();
			Invoke("GoToFailed", DataMng.mGlobalParams.data.AdsOutTime);
		}

		void GoToFailed()
		{
			AdsMgr.Instance.SetOffTimeTrue();
			Txt.text = "广告加载失败";
			Invoke("HideSelf", 0.5f);
		}

		void HideSelf()
		{
			UIKit.HidePanel<UiAdsWaite>();
		}

		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
		}
		
		protected override void OnClose()
		{
		}
	}
}
