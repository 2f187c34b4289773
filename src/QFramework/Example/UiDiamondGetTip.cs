/*
 * Holds the close button, tip text and get button of a diamond tip panel, along with its
 * UiDiamondGetTipData. Unlike the neighbouring panels it creates no binding set; OnInit only
 * stores the panel data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;


namespace QFramework.Example
{
	public class UiDiamondGetTipData : UIPanelData
	{
	}

	public class UiDiamondGetTip : UIPanel
	{
		public const string Name = "UiDiamondGetTip";

		
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		[SerializeField] public UnityEngine.UI.Text TxtGetTip;
		[SerializeField] public UnityEngine.UI.Button BtnGet;
		
		private UiDiamondGetTipData mPrivateData;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// When uiData is null or of another type, an empty UiDiamondGetTipData is used
			// instead.
			mData = uiData as UiDiamondGetTipData ?? new UiDiamondGetTipData();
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
		}


		protected override void ClearUIComponents()
		{	
			BtnClose = null;
			TxtGetTip = null;
			BtnGet = null;
			
			mData = null;
		}
		
		public UiDiamondGetTipData Data
		{
			get
			{
				return mData;
			}
		}

		UiDiamondGetTipData mData
		{
			get
			{
				// Created on first read, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiDiamondGetTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
