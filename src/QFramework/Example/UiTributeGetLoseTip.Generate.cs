/*
 * Declares a panel with two serialized buttons and an empty data type. No listeners are added in
 * this class, so the panel only holds the button references and its data.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class UiTributeGetLoseTipData : UIPanelData
	{
	}

	// Generate Id:1134c97e-1629-442c-8b20-749b69b56d7a
	public class UiTributeGetLoseTip : UIPanel
	{
		public const string Name = "UiTributeGetLoseTip";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatch;
		
		private UiTributeGetLoseTipData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// The as-cast yields null for data of any other type, so such input is replaced by an
			// empty instance rather than throwing.
			mData = uiData as UiTributeGetLoseTipData ?? new UiTributeGetLoseTipData();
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
		
		/// <summary>
		/// Drops the button references and nulls the data; Data stays usable afterwards because its
		/// getter recreates an empty instance.
		/// </summary>
		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnWatch = null;
			
			mData = null;
		}
		
		public UiTributeGetLoseTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiTributeGetLoseTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTributeGetLoseTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
