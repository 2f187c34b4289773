/*
 * Keeps an Image and a Text for a progress panel, but nothing here writes to them. OnInit only
 * stores the given UiRenovatingData, or a new one when the argument does not match.
 */
using System;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiRenovatingData : UIPanelData
	{
	}
	public class UiRenovating : UIPanel
	{
		public const string Name = "UiRenovating";
		[SerializeField]
		public Image Bar;
		[SerializeField]
		public Text TxtPrograss;
		private UiRenovatingData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiRenovatingData ?? new UiRenovatingData();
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
			Bar = null;
			TxtPrograss = null;
			mData = null;
		}
		
		public UiRenovatingData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The data is built lazily on first read, so Data yields an empty UiRenovatingData rather
		/// than null, even after ClearUIComponents.
		/// </summary>
		private UiRenovatingData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiRenovatingData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
