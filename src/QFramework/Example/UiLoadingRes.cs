/*
 * Holds the panel's serialized BarVal image and its data. The data is created lazily on first
 * read, and every write also goes to the base panel's mUIData.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLoadingRes
	{
		[SerializeField] public Image BarVal;

		public UiLoadingResData Data => mData;
		private UiLoadingResData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLoadingResData());
			}

			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			BarVal = null;

			mData = null;
		}

		private UiLoadingResData mPrivateData = null;
	}
}
