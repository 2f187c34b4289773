using UnityEngine;
using UnityEngine.UI;
using QFramework;
namespace QFramework.Example
{
	public partial class UiAdsWaite
	{
		public const string Name = "UiAdsWaite";
		
		private UiAdsWaiteData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{
			mData = null;
		}
		
		public UiAdsWaiteData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiAdsWaiteData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiAdsWaiteData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
