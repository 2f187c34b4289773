/*
 * Declares the login panel's serialized controls and its data. Data is read lazily, so it always
 * returns an object, and every write also goes to the base panel's mUIData.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLogin
	{
		[SerializeField] public Text TxtCode;
		[SerializeField] public Button BtnLoginWechat;
		[SerializeField] public Button BtnAndroidPhone;
		[SerializeField] public RectTransform IosBtnArea;
		[SerializeField] public Button SignInWithAppleButton;
		[SerializeField] public Button BtnLoginTourist;
		[SerializeField] public Button BtnLoginPhone;
		[SerializeField] public Toggle Toggle;
		[SerializeField] public Button BtnService;
		[SerializeField] public Button BtnPrivacy;

		public UiLoginData Data => mData;
		private UiLoginData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLoginData());
			}

			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			TxtCode = null;
			BtnLoginWechat = null;
			BtnAndroidPhone = null;
			IosBtnArea = null;
			SignInWithAppleButton = null;
			BtnLoginTourist = null;
			BtnLoginPhone = null;
			Toggle = null;
			BtnService = null;
			BtnPrivacy = null;

			// Clears all ten control references and both data fields; the next read of Data builds
			// a new UiLoginData.
			mData = null;
		}

		private UiLoginData mPrivateData = null;
	}
}
