/*
 * Holds references to two buttons and three texts for a panel with no behaviour beyond OnInit,
 * where the incoming data is kept if it is a UiRenovateViewData and replaced by a new instance
 * otherwise.
 */
using System;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiRenovateViewData : UIPanelData
	{
	}
	public class UiRenovateView : UIPanel
	{
		public const string Name = "UiRenovateView";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtHotNum;
		[SerializeField]
		public Text TxtHotTime;
		[SerializeField]
		public Button BtnBegin;
		[SerializeField]
		public Text TxtAddHotNumTip;
		private UiRenovateViewData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiRenovateViewData ?? new UiRenovateViewData();
		}
		protected override void OnOpen (IUIData uiData = null)
		{
		}
		protected override void OnShow ()
		{
		}
		protected override void OnHide ()
		{
		}
		
		protected override void OnClose ()
		{
		}

		/// <summary>
		/// Drops every serialized reference and the data. Because the mData setter writes both
		/// mUIData and mPrivateData, the base class sees the data gone as well.
		/// </summary>
		protected override void ClearUIComponents ()
		{
			BtnClose = null;
			TxtHotNum = null;
			TxtHotTime = null;
			BtnBegin = null;
			TxtAddHotNumTip = null;
			mData = null;
		}
		
		public UiRenovateViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiRenovateViewData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiRenovateViewData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
