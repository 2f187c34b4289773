using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector; 
using CL;
namespace QFramework.Example
{
	public class UiGradeData : UIPanelData
	{
	}

	public class UiGrade : UIPanel
	{
		public const string Name = "UiGrade";
		
		
		private UiGradeData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UiGradeData ?? new UiGradeData();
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
			mData = null;
		}
		
		public UiGradeData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiGradeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiGradeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
