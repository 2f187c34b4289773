using UnityEngine;
using UnityEngine.UI;
using QFramework;
namespace QFramework.Example
{
	public partial class UiBalanceDetail
	{
		public const string Name = "UiBalanceDetail";
		
		private UiBalanceDetailData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{
			mData = null;
		}
		
		public UiBalanceDetailData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBalanceDetailData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBalanceDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
