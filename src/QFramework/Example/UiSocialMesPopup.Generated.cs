/*
 * Panel where the user edits WeChat and QQ contact ids and then saves or closes. It wires its
 * widgets to the shared VmSocialMesPop view model through a Loxodon binding set. OnInit stores the
 * panel data, fetches the view model from VmCenter, and binds both input fields two-way. It also
 * binds Save's click and interactable state and Close's click, then builds the set.
 * ClearUIComponents drops the widget references and the data.
 */
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Commands;
namespace QFramework.Example
{
	public class UiSocialMesPopup : UIPanel
	{
		private BindingSet<UiSocialMesPopup, VmSocialMesPop> bsSocialMesPopup;

		#region 自动化
        public const string Name = "UiSocialMesPopup";
		[SerializeField] public Button BtnClose;
		[SerializeField] public InputField InputWechatField;
		[SerializeField] public Text TxtWechat;
		[SerializeField] public InputField InputQQField;
		[SerializeField] public Text TxtQQ;
		[SerializeField] public Button BtnSave;

		private UiSocialMesPopupData mPrivateData = null;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a fresh data object when the caller passes null or a different data
			// type.
			mData = uiData as UiSocialMesPopupData ?? new UiSocialMesPopupData();
			bsSocialMesPopup = this.CreateBindingSet<UiSocialMesPopup, VmSocialMesPop>(VmCenter.GetVm<VmSocialMesPop>());
			// For names both the property and the event that sends the value back, so typed text
			// reaches the view model only when editing ends, not on each keystroke.
			bsSocialMesPopup.Bind(InputWechatField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtWeChatId.Value);
			bsSocialMesPopup.Bind(InputQQField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtQqId.Value);
			bsSocialMesPopup.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.OnBtn);
			bsSocialMesPopup.Bind(BtnSave).For(v => v.interactable).To(vm => vm.BtnSave.Interactable.Value);
			bsSocialMesPopup.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The bindings declared above take effect when Build runs, so it stays after every
			// Bind call.
			bsSocialMesPopup.Build();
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
			BtnClose = null;
			InputWechatField = null;
			TxtWechat = null;
			InputQQField = null;
			TxtQQ = null;
			BtnSave = null;
			mData = null;
		}
		
		public UiSocialMesPopupData Data
		{
			get{ return mData; }
		}
		
		UiSocialMesPopupData mData
		{
			// Creates the data lazily on first read, so Data never returns null, even after
			// ClearUIComponents sets it to null.
			get { return mPrivateData ?? (mPrivateData = new UiSocialMesPopupData()); }
			set
			{
				// Also writes the base panel's mUIData so the untyped and typed copies stay in
				// step.
				mUIData = value;
				mPrivateData = value;
			}
		}
        #endregion
		
	}
}
