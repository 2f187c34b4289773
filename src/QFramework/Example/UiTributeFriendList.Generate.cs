/*
 * Defines an empty data class and a bare panel whose lifecycle hooks do nothing beyond keeping its
 * open data. A missing or mistyped argument to OnInit becomes a new empty instance.
 */
using QFramework;

namespace QFramework.Example
{
	public class UiTributeFriendListData : UIPanelData
	{
	}

	// Generate Id:a56e62cf-bd66-4aa5-88fb-232fb036f9c0
	public class UiTributeFriendList : UIPanel
	{
		public const string Name = "UiTributeFriendList";
		
		
		
		private UiTributeFriendListData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTributeFriendListData ?? new UiTributeFriendListData();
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
			
			mData = null;
		}
		
		public UiTributeFriendListData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiTributeFriendListData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTributeFriendListData());
			}
			// Setting keeps the base panel's data and the private copy as the same object,
			// including when ClearUIComponents sets null.
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
