/*
 * Declares the serialized Text and Button references of the UiMyView panel, which the other part
 * of the class binds to its view model in OnInit and nulls again in ClearUIComponents.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:39504deb-8548-45b3-a4b0-3a8e0d209389
	public partial class UiMyView
	{
		/// <summary>
		/// Matches the class name as a string.
		/// </summary>
		public const string Name = "UiMyView";

		[SerializeField]
		public Text TxtUserName;
		[SerializeField]
		public Text TxtUserId;
		[SerializeField]
		public Text TxtUserScore;
		[SerializeField]
		public Button BtnMyLevel;
		[SerializeField]
		public Text TxtLevelRewardTip;
		[SerializeField]
		public Button BtnInvite;
		[SerializeField]
		public Text TxtInvitationCode;
		[SerializeField]
		public Text TxtInvite;
		[SerializeField]
		public Button BtnMyWallet;
		[SerializeField]
		public Text TxtMyCash;
		[SerializeField]
		public Button BtnEarnings;
		[SerializeField]
		public Text TxtChannel;
		[SerializeField]
		public Button BtnAuthen;
		[SerializeField]
		public Text TxtAuthenStatus;
		/// <summary>
		/// Bound to the view model's BtnServiceWaChat member, whose spelling differs from this
		/// field's.
		/// </summary>
		[SerializeField]
		public Button BtnserviceWeCha;
		[SerializeField]
		public Button BtnPlayingMethod;
		[SerializeField]
		public Button BtnSave;
		[SerializeField]
		public Button BtnBind;
		[SerializeField]
		public Button BtnSetting;
	}
}
