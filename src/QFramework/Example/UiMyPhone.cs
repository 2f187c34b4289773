/*
 * Phone login panel that connects its widgets to the shared VmMyPhone through a binding set built
 * in OnInit. Input fields push their text to the view model, and labels and button states follow
 * view-model values. Button clicks call the view model's handlers. The panel also drives the
 * resend countdown: when the view model's MyTimer turns positive, a once-per-second Unity invoke
 * fires mDelTime, which the binding connects to VmMyPhone.mDelUpdataTips.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using GameFramework;
using GameFramework.Event;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UniRx;
using UnityEngine.Events;

namespace QFramework.Example
{
	public class UiMyPhoneData : UIPanelData
	{
	}

	public class UiMyPhone : UIPanel
	{
		public const string Name = "UiMyPhone";
		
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
		public Button BtnConfirmLogin;
		[SerializeField]
		public Text TxtConfirmLogin;
		
		private UiMyPhoneData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
        }
		BindingSet<UiMyPhone, VmMyPhone> bsMyPhone;

        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyPhoneData ?? new UiMyPhoneData();

            bsMyPhone = this.CreateBindingSet(VmCenter.GetVm<VmMyPhone>());

            // onEndEdit is the update trigger, so TxtPhone receives the typed text only when
            // editing ends, not on every keystroke.
            bsMyPhone.Bind(InputPhone).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtPhone.Value);
            bsMyPhone.Bind(InputPassword).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtCode.Value);

            bsMyPhone.Bind(Placeholder).For(v => v.text).To(vm => vm.TxtPhonePwInput.Value);
            bsMyPhone.Bind(TxtPhonePw).For(v => v.text).To(vm => vm.TxtPhonePw.Value);

            bsMyPhone.Bind(BtnVerifyCode).For(v => v.interactable).To(vm => vm.BtnVerifyCode.Interactable.Value);
            bsMyPhone.Bind(BtnVerifyCode).For(v => v.onClick).To(vm => vm.BtnVerifyCode.OnBtn);

            bsMyPhone.Bind(BtnConfirmLogin).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
            bsMyPhone.Bind(BtnConfirmLogin).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);

            bsMyPhone.Bind(TxtVerifyCode).For(v => v.text).To(vm => vm.TxtVerifyCode.Value);

            // Binds one way into the MyTimer setter. The getter always returns 0, so the property
            // only acts as a start and stop switch for the repeat.
            bsMyPhone.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
            bsMyPhone.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();

            bsMyPhone.Build();
        }

		public float MyTimer { 
			get { 
				return 0;
			} 
			set {
				// A positive value starts UpdateTiemr at once (delay 0) and then every 1 second.
				// The IsInvoking check keeps a repeated positive value from stacking a second
				// schedule. Zero or a negative value cancels it.
				if (value > 0) {
					if (!IsInvoking(nameof(UpdateTiemr))) {
						InvokeRepeating(nameof(UpdateTiemr), 0, 1f);
					}
				} else {
					CancelInvoke(nameof(UpdateTiemr));
				}
			} 
		}

        
		public UnityEvent mDelTime;

		protected void UpdateTiemr() {
			mDelTime.Invoke();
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
			BtnConfirmLogin = null;
			TxtConfirmLogin = null;


			// Goes through the mData setter, so both mUIData and mPrivateData are cleared.
			mData = null;
		}
		
		public UiMyPhoneData Data
		{
			get
			{
				return mData;
			}
		}


		private UiMyPhoneData mData
        {
			get { 
				return mPrivateData ?? (mPrivateData = new UiMyPhoneData());
			}
			set {
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
