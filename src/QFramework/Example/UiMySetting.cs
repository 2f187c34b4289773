/*
 * Settings panel view. On init it gets a VmMySetting from VmCenter and binds that view model's
 * buttons, toggle, texts and icon to this panel through a Loxodon binding set. It then sets the
 * voice toggle from the saved music config and hides the social-management row for Apple logins.
 * Clicks go to the view model's button handlers, and the shown texts follow the values
 * VmMySetting.UpdateVm writes. All lifecycle hooks except OnInit are empty, and ClearUIComponents
 * drops the serialized references and the panel data.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using System.Security.Cryptography;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using Newtonsoft.Json;
using Loxodon.Framework.Binding;
using UniRx;
using UniRx.Triggers;
using Loxodon.Log;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Binding.Converters;
using Loxodon.Framework.Binding.Proxy;

namespace QFramework.Example
{
	public class UiMySetting : UIPanel
	{
		public CL.AsyncSpriteLoader Icon;
		/// <summary>
		/// Built once in UiBinding; it holds every view-to-view-model binding of this panel.
		/// </summary>
		BindingSet<UiMySetting, VmMySetting> bsSetting;

		public const string Name = "UiMySetting";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtUserName;
		[SerializeField]
		public UnityEngine.UI.Toggle TogVoice;
		[SerializeField]
		public UnityEngine.UI.Button BtnSocialMng;
		[SerializeField]
		public UnityEngine.UI.Button BtnBindingPhone;
		[SerializeField]
		public UnityEngine.UI.Text TxtPhone;
		[SerializeField]
		public UnityEngine.UI.Button BtnCheckUpdate;
		[SerializeField]
		public UnityEngine.UI.Text TxtVersion;
		[SerializeField]
		public UnityEngine.UI.Button BtnServiceAgreement;
		[SerializeField]
		public UnityEngine.UI.Button BtnPrivacyPolicy;
		[SerializeField]
		public UnityEngine.UI.Button BtnCancelAccount;
		[SerializeField]
		public UnityEngine.UI.Button BtnLogout;
		UiMySettingData mPrivateData = null;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to an empty UiMySettingData when no data is passed or the data has
			// another type; the mData setter also stores it in mUIData.
			mData = uiData as UiMySettingData ?? new UiMySettingData();
			UiBinding();
			// This runs after UiBinding, so if it changes isOn, the toggle's onValueChanged fires
			// into the bound TogMusic handler. A saved bgm of 1 means on, which matches what
			// VmMySetting writes.
			TogVoice.isOn = MonoSingleton<DataMng>.Instance.mMusicConfig.bgm == 1 ? true : false;
			BtnSocialMng.transform.parent.gameObject.SetActive( !DataMng.mGlobalParams.data.is_apple_login);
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

		void UiBinding()
		{
			bsSetting = this.CreateBindingSet<UiMySetting, VmMySetting>(VmCenter.GetVm<VmMySetting>());

			bsSetting.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			bsSetting.Bind(TogVoice).For(v => v.onValueChanged).To(vm => vm.TogMusic.OnTog);
			bsSetting.Bind(BtnSocialMng).For(v => v.onClick).To(vm => vm.BtnSocial.OnBtn);
			// Binds the active state of the button's parent object, so IsShowBindPhone shows or
			// hides the whole bind-phone row rather than only the button.
			bsSetting.Bind(BtnBindingPhone.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowBindPhone.Value);
			bsSetting.Bind(BtnBindingPhone).For(v => v.onClick).To(vm => vm.BtnPhone.OnBtn);
			bsSetting.Bind(BtnServiceAgreement).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			bsSetting.Bind(BtnPrivacyPolicy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			bsSetting.Bind(BtnCheckUpdate).For(v => v.onClick).To(vm => vm.BtnUpdate.OnBtn);
			bsSetting.Bind(BtnCancelAccount).For(v => v.onClick).To(vm => vm.BtnCancelAccount.OnBtn);
			bsSetting.Bind(BtnLogout).For(v => v.onClick).To(vm => vm.BtnLogout.OnBtn);

			bsSetting.Bind(TxtUserName).For(v => v.text).To(vm => vm.TxtName.Value);
			bsSetting.Bind(TxtVersion).For(v => v.text).To(vm => vm.TxtVersion.Value);
			bsSetting.Bind(TxtPhone).For(v => v.text).To(vm => vm.TxtPhone.Value);

			// None of the bindings above take effect until Build is called.
			bsSetting.Build();
		}
		protected override void ClearUIComponents()
		{
			TxtUserName = null;
			TogVoice = null;
			BtnSocialMng = null;
			BtnBindingPhone = null;
			TxtPhone = null;
			BtnCheckUpdate = null;
			TxtVersion = null;
			BtnServiceAgreement = null;
			BtnPrivacyPolicy = null;
			BtnCancelAccount = null;
			BtnLogout = null;
			
			mData = null;
		}
		
		public UiMySettingData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMySettingData mData
        {
            // Lazily creates an empty instance, so Data never returns null, even after
            // ClearUIComponents has set mData to null.
            get => mPrivateData ?? (mPrivateData = new UiMySettingData());
            set
            {
                mUIData = value;
				mPrivateData = value;
            }
        }
		
	}
}
