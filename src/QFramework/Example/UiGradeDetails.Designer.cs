using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector; 
using CL;
using LitJson;
namespace QFramework.Example
{
	public class UiGradeDetailsData : UIPanelData
	{
	}

	public class UiGradeDetails : UIPanel
	{
		public const string Name = "UiGradeDetails";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnBack;
		
		private UiGradeDetailsData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UiGradeDetailsData ?? new UiGradeDetailsData();
		}
		
		protected override void OnOpen(IUIData uiData)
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
			BtnBack = null;
			
			mData = null;
		}
		
		public UiGradeDetailsData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiGradeDetailsData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiGradeDetailsData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
