using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
using MoreMountains.NiceVibrations;
using Loxodon.Framework.Binding.Proxy;
namespace QFramework.Example
{
	public partial class UiBoothAdd
	{
		public const string Name = "UiBoothAdd";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image TypeIcon;
		[SerializeField]
		public UnityEngine.UI.Image TypeName;
		[SerializeField]
		public RectTransform StarContent;
		[SerializeField]
		public UnityEngine.UI.Image AddTypeIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtTimeTip;
		
		private UiBoothAddData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBoothAddData ?? new UiBoothAddData();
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
			BtnClose = null;
			TypeIcon = null;
			TypeName = null;
			StarContent = null;
			AddTypeIcon = null;
			TxtTimeTip = null;
			
			mData = null;
		}
		
		public UiBoothAddData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBoothAddData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBoothAddData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
