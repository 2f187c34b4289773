using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiBoothBuyData : UIPanelData
	{
		public UiBoothBuyData()
		{
		}
	}

	public class UiBoothBuy : UIPanel
	{
		public const string Name = "UiBoothBuy";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtBuyCoin;
		[SerializeField]
		public UnityEngine.UI.Text TxtBuyTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnOk;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBoothBuyData ?? new UiBoothBuyData();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}		protected override void ClearUIComponents()
		{	
			BtnClose = null;	
			TxtBuyCoin = null;	
			TxtBuyTip = null;	
			BtnOk = null;	
			mData = null;
		}
		public UiBoothBuyData Data
		{
			get
			{ 
				return mData;	
			}
		}

		UiBoothBuyData mPrivateData = null;

		UiBoothBuyData mData 
		{ 
			get
			{ 
				return mPrivateData ?? (mPrivateData = new UiBoothBuyData ()); 
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
