using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
using MoreMountains.NiceVibrations;
using Loxodon.Framework.Binding.Proxy;
namespace QFramework.Example
{
	public partial class DoubleGet
	{
		public const string Name = "DoubleGet";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtDoubleTime;
		[SerializeField]
		public UnityEngine.UI.Button BtnGet;
		
		private DoubleGetData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as DoubleGetData ?? new DoubleGetData();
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
			TxtDoubleTime = null;
			BtnGet = null;
			
			mData = null;
		}
		
		public DoubleGetData Data
		{
			get
			{
				return mData;
			}
		}
		
		DoubleGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new DoubleGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
