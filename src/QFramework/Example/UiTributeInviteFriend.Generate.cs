/*
 * Holds serialized references to the invite panel's widgets: back, detail, watch and invite
 * buttons, six numbered buttons, a count text and an image. The lifecycle hooks are empty, so the
 * panel keeps only these widget fields and the data passed to OnInit.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class UiTributeInviteFriendData : UIPanelData
	{
	}

	// Generate Id:7148acfc-4a54-4410-8681-e4bbd3f6b2aa
	public class UiTributeInviteFriend : UIPanel
	{
		public const string Name = "UiTributeInviteFriend";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnBack;
		[SerializeField]
		public UnityEngine.UI.Button BtnDetial;
		[SerializeField]
		public UnityEngine.UI.Text TxtTributeNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnMoreFriendTop;
		/// <summary>
		/// This is an Image, so unlike the Button fields around it, it has no onClick.
		/// </summary>
		[SerializeField]
		public UnityEngine.UI.Image BtnMoreFriendBottom;
		[SerializeField]
		public UnityEngine.UI.Button Btn01;
		[SerializeField]
		public UnityEngine.UI.Button Btn02;
		[SerializeField]
		public UnityEngine.UI.Button Btn03;
		[SerializeField]
		public UnityEngine.UI.Button Btn04;
		[SerializeField]
		public UnityEngine.UI.Button Btn05;
		[SerializeField]
		public UnityEngine.UI.Button Btn06;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatch;
		[SerializeField]
		public UnityEngine.UI.Button BtnInvitet;
		
		private UiTributeInviteFriendData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTributeInviteFriendData ?? new UiTributeInviteFriendData();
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
		/// Every serialized field is set back to null here, then the data, whose setter also clears
		/// the base panel's copy.
		/// </summary>
		protected override void ClearUIComponents()
		{
			BtnBack = null;
			BtnDetial = null;
			TxtTributeNum = null;
			BtnMoreFriendTop = null;
			BtnMoreFriendBottom = null;
			Btn01 = null;
			Btn02 = null;
			Btn03 = null;
			Btn04 = null;
			Btn05 = null;
			Btn06 = null;
			BtnWatch = null;
			BtnInvitet = null;
			
			mData = null;
		}
		
		public UiTributeInviteFriendData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Backs Data: the getter lazily builds an empty instance when the private field is null,
		/// so callers never see null.
		/// </summary>
		UiTributeInviteFriendData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTributeInviteFriendData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
