using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiBoothAddSucceedTip : UIPanel
	{
		public const string Name = "UiBoothAddSucceedTip";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image TypeIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtType;
		[SerializeField]
		public UnityEngine.UI.Text TxtTimeTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnGet;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBoothAddSucceedTipData ?? new UiBoothAddSucceedTipData();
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
			TypeIcon = null;	
			TxtType = null;	
			TxtTimeTip = null;	
			BtnGet = null;	
			mData = null;
		}
		public UiBoothAddSucceedTipData Data
		{
			get
			{ 
				return mData;	
			}
		}

		UiBoothAddSucceedTipData mPrivateData = null;

		UiBoothAddSucceedTipData mData 
		{ 
			get
			{ 
				return mPrivateData ?? (mPrivateData = new UiBoothAddSucceedTipData ()); 
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
