/*
 * Runs a phone-login panel that, on init, builds one binding set linking its input fields, texts,
 * buttons and tip visibility to the shared VmLoginPhone fetched from VmCenter. The view model
 * drives a countdown by writing MyTimer: a positive value starts a once-per-second repeat that
 * fires mDelTime, which is bound two-way to the model's mDelUpdataTips, and zero or less stops it.
 * Panel data sits in a lazily created backing field whose setter also updates the base mUIData.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace QFramework.Example
{
	public class UiLoginPhone : UIPanel
	{
		public Text TxtTips;
		BindingSet<UiLoginPhone, VmLoginPhone> bsPhone;
		public UnityEvent mDelTime;
		public const string Name = "UiLoginPhone";
		[SerializeField]
		public RectTransform InputPanel;
		[SerializeField]
		public Text TxtPhoneNum;
		[SerializeField]
		public Text TxtPhonePw;
		[SerializeField]
		public InputField InputPhone;
		[SerializeField]
		public InputField InputPassword;
		[SerializeField]
		public Text Placeholder;
		[SerializeField]
		public Button BtnVerifyCode;
		[SerializeField]
		public Text TxtVerifyCode;
		[SerializeField]
		public Button BtnClear;
		[SerializeField]
		public Button BtnConfirmLogin;
		[SerializeField]
		public Text TxtConfirmLogin;
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoginPhoneData ?? new UiLoginPhoneData();
			bsPhone = this.CreateBindingSet<UiLoginPhone, VmLoginPhone>(VmCenter.GetVm<VmLoginPhone>());
			// Pairing text with onEndEdit means the typed number reaches TxtPhone only when
			// editing ends, not on each keystroke.
			bsPhone.Bind(InputPhone).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtPhone.Value);
			bsPhone.Bind(InputPassword).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtCode.Value);
			bsPhone.Bind(Placeholder).For(v => v.text).To(vm => vm.TxtPhonePwInput.Value);
			bsPhone.Bind(TxtPhonePw).For(v => v.text).To(vm => vm.TxtPhonePw.Value);
			bsPhone.Bind(BtnVerifyCode).For(v => v.interactable).To(vm => vm.BtnVerifyCode.Interactable.Value);
			bsPhone.Bind(BtnVerifyCode).For(v => v.onClick).To(vm => vm.BtnVerifyCode.OnBtn);
			bsPhone.Bind(BtnConfirmLogin).For(v => v.interactable).To(vm => vm.BtnConfirmLogin.Interactable.Value);
			bsPhone.Bind(BtnConfirmLogin).For(v => v.onClick).To(vm => vm.BtnConfirmLogin.OnBtn);
			bsPhone.Bind(TxtVerifyCode).For(v => v.text).To(vm => vm.TxtVerifyCode.Value);
			// Binding to this panel's own MyTimer property lets the view model start or stop the
			// countdown just by changing its timer value.
			bsPhone.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
			bsPhone.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			bsPhone.Bind(TxtTips.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowTips.Value);
			bsPhone.Build();
		}

		/// <summary>
		/// The getter always returns 0, so only the setter's side effect matters.
		/// </summary>
		public float MyTimer
		{
			set
			{
				if (value > 0)
				{
					// The IsInvoking check keeps repeated positive writes from stacking extra
					// repeats, which would tick more than once per second.
					if (!IsInvoking(nameof(UpdateTiemr)))
					{
						// A delay of 0 makes the first tick fire at once, then every 1 second.
						InvokeRepeating(nameof(UpdateTiemr), 0, 1);
					}
				}
				else
				{
					CancelInvoke(nameof(UpdateTiemr));
				}
			}
			get
			{
				return 0f;
			}
		}
		protected void UpdateTiemr()
		{
			mDelTime.Invoke();
		}

		protected override void OnOpen(IUIData uiData = null)
		{

		}

		protected override void OnShow()
		{
			// The clear button is hidden on each show.
			BtnClear.gameObject.SetActive(false);
		}

		protected override void OnHide()
		{

		}

		protected override void OnClose()
		{

		}
		protected override void ClearUIComponents()
		{
			InputPanel = null;
			TxtPhoneNum = null;
			TxtPhonePw = null;
			InputPhone = null;
			InputPassword = null;
			Placeholder = null;
			BtnVerifyCode = null;
			TxtVerifyCode = null;
			BtnClear = null;
			BtnConfirmLogin = null;
			TxtConfirmLogin = null;

			mData = null;
		}

		public UiLoginPhoneData Data => mData;

		UiLoginPhoneData mPrivateData = null;

		/// <summary>
		/// Reading never yields null because a fresh data object is created on demand, and writing
		/// keeps the base mUIData in step.
		/// </summary>
		UiLoginPhoneData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLoginPhoneData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
