/*
 * Holds the log panel's serialized text and clear button plus its data. ClearUIComponents drops
 * these references, and a later read of Data creates a fresh default.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLog
	{
		[SerializeField] public Text TxtLog;
		[SerializeField] public Button BtnClear;

		public UiLogData Data => mData;
		private UiLogData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLogData());
			}

			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			TxtLog = null;
			BtnClear = null;

			mData = null;
		}

		private UiLogData mPrivateData = null;
	}
}
