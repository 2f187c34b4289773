using UnityEngine;
using UnityEngine.UI;
using QFramework;
namespace QFramework.Example
{
	public partial class UiBlackBg
	{
		public const string Name = "UiBlackBg";
		
		private UiBlackBgData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{
			mData = null;
		}
		
		public UiBlackBgData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBlackBgData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBlackBgData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
