/*
 * Declares an empty data type and a panel with no widgets that only stores its open data. It falls
 * back to a new empty instance when no data or the wrong type is passed.
 */
using QFramework;

namespace QFramework.Example
{
	public class UiTributeDetailData : UIPanelData
	{
	}

	// Generate Id:349fbd1b-cd03-4928-86e1-1b2f690ab8f4
	public class UiTributeDetail : UIPanel
	{
		public const string Name = "UiTributeDetail";
		
		
		
		private UiTributeDetailData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTributeDetailData ?? new UiTributeDetailData();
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
		
		public UiTributeDetailData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Reads never return null: after ClearUIComponents nulls this, the getter makes a new
		/// empty instance.
		/// </summary>
		UiTributeDetailData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTributeDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
