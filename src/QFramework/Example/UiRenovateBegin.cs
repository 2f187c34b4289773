/*
 * Declares an empty data type and a panel holding three buttons. Only OnInit does any work: it
 * keeps the passed data when it has the matching type and otherwise uses a new empty instance.
 */
using System;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiRenovateBeginData : UIPanelData
	{
	}
	public class UiRenovateBegin : UIPanel
	{
		public const string Name = "UiRenovateBegin";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnWatch;
		[SerializeField]
		public Button BtnRenovate;
		private UiRenovateBeginData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiRenovateBeginData ?? new UiRenovateBeginData();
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

		protected override void ClearUIComponents ()
		{
			BtnClose = null;
			BtnWatch = null;
			BtnRenovate = null;
			mData = null;
		}
		
		public UiRenovateBeginData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The getter creates an instance on first read when none is held, so Data never returns
		/// null. The setter keeps the base mUIData in step with mPrivateData.
		/// </summary>
		private UiRenovateBeginData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiRenovateBeginData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
