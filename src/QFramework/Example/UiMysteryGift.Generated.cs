/*
 * Declares the UiMysteryGift panel's two serialized buttons and its cleanup, which nulls both
 * buttons along with the panel data; the mData property recreates that data empty on the next read
 * and mirrors assignments into mUIData.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:7f56db5a-cd93-45f0-ba29-aef17e287bda
	public partial class UiMysteryGift : UIPanel
	{
		public const string Name = "UiMysteryGift";
		
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnWatch;
		
		

		

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnWatch = null;
			
			mData = null;
		}

		#region PrivateSection

		UiMysteryGiftData mPrivateData = null;
		
		public UiMysteryGiftData Data => mData;
		UiMysteryGiftData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMysteryGiftData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
