using UnityEngine;
using UnityEngine.UI;
using QFramework;
namespace QFramework.Example
{
	public partial class UiBgBlack
	{
		public const string Name = "UiBgBlack";
		
		private UiBgBlackData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{
			mData = null;
		}
		
		public UiBgBlackData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBgBlackData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBgBlackData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
