/*
 * Binds the invite-code panel to VmMyBind. OnInit fetches the view model and links the close and
 * OK buttons' interactable state and clicks, the input field and the tips text, then builds the
 * bindings. The OK button is bound to the view model's BtnApply, so the view model's init, wait
 * and success updates drive whether it is enabled. TxtTitle and TxtTip get no binding here.
 */
using UnityEngine.UI; using UnityEngine; using UnityEngine.Rendering;
using Loxodon.Framework.Binding; using Loxodon.Framework.Binding.Builder; using Loxodon.Framework.Views; 
using cfg; using TMPro;
namespace QFramework.Example
{
    public class UiMyBindData : UIPanelData
    {
    }

    public class UiMyBind : UIPanel
    {
        BindingSet<UiMyBind, VmMyBind> bsMyBind;
        public const string Name = "UiMyBind";
        [SerializeField]
        public TextMeshProUGUI TxtTitle;
        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Button BtnOK;
        [SerializeField]
        public Text TxtTip;
        [SerializeField]
        public InputField InputNameField;
        [SerializeField]
        public Text TxtTips;
        private UiMyBindData mPrivateData;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiMyBindData ?? new UiMyBindData();
            bsMyBind = this.CreateBindingSet(VmCenter.GetVm<VmMyBind>());
            bsMyBind.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
            bsMyBind.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            // The view model names this button BtnApply, not BtnOK; both the interactable flag and
            // the click are routed there.
            bsMyBind.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
            bsMyBind.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnApply.OnBtn);
            // The code typed here reaches TxtInput when editing ends, and the apply handler then
            // validates it.
            bsMyBind.Bind(InputNameField).For(v => v.text, v=> v.onEndEdit).To(vm => vm.TxtInput.Value);
            bsMyBind.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bsMyBind.Build();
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
            TxtTitle = null;
            BtnClose = null;
            BtnOK = null;
            TxtTip = null;
            InputNameField = null;
            TxtTips = null;
            // Nulling mData sets both the stored data and mUIData to null; a later read of Data
            // then creates a fresh empty object.
            mData = null;
        }

        public UiMyBindData Data
        {
            get { return mData; }
        }

        private UiMyBindData mData
        {
            get { return mPrivateData ?? (mPrivateData = new UiMyBindData()); }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
