/*
 * A panel with a count text and an OK button whose only work is in OnInit, which stores the given
 * UiRenovateSucceedData, or a fresh one if the argument is null or of another type. Every other
 * hook is empty.
 */
using System;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiRenovateSucceedData : UIPanelData
	{
	}
	public class UiRenovateSucceed : UIPanel
	{
		public const string Name = "UiRenovateSucceed";
		[SerializeField]
		public Text TxtAddNum;
		[SerializeField]
		public Button BtnOk;
		private UiRenovateSucceedData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiRenovateSucceedData ?? new UiRenovateSucceedData();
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
		/// Clearing mData also nulls mUIData, yet Data will still return a new empty instance
		/// afterwards.
		/// </summary>
		protected override void ClearUIComponents ()
		{
			TxtAddNum = null;
			BtnOk = null;
			mData = null;
		}
		
		public UiRenovateSucceedData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiRenovateSucceedData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiRenovateSucceedData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
