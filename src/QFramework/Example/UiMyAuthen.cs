/*
 * Binds the real-name form panel to VmMyAuthen. OnInit stores the panel data, fetches the view
 * model, and binds the explanatory text, the name input, and the apply button's state and click,
 * then builds the bindings. The name the user types flows back into the view model, whose apply
 * handler reads it on click. ClearUIComponents drops the widget references and resets the data.
 */
using UnityEngine;using System;using QF;using QF.GraphDesigner;using QFramework; using cfg;
using UnityEngine.UI;using Loxodon.Framework.Binding;using Loxodon.Framework.Binding.Builder;using Loxodon.Framework.Views;
namespace QFramework.Example
{
    public class UiMyAuthenData : UIPanelData
    {
    }

    public class UiMyAuthen : UIPanel
    {
        BindingSet<UiMyAuthen, VmMyAuthen> bsMyAuthen;
        public const string Name = "UiMyAuthen";
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public InputField InputNameField;
        [SerializeField]
        public Text TxtContent;
        [SerializeField]
        public Button BtnApply;
        private UiMyAuthenData mPrivateData;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiMyAuthenData ?? new UiMyAuthenData();
            bsMyAuthen = this.CreateBindingSet(VmCenter.GetVm<VmMyAuthen>());
            bsMyAuthen.Bind(TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
            // This is a two-way binding: the field shows TxtName, and onEndEdit pushes the edited
            // text back to TxtName when editing ends, not on every keystroke.
            bsMyAuthen.Bind(InputNameField).For(v => v.text,v=>v.onEndEdit).To(vm => vm.TxtName.Value);
            bsMyAuthen.Bind(BtnApply).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
            bsMyAuthen.Bind(BtnApply).For(v => v.onClick).To(vm =>vm.BtnApply.OnBtn);
            // Without Build, none of the bindings above are created.
            bsMyAuthen.Build();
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
            BtnBack = null;
            InputNameField = null;
            TxtContent = null;
            BtnApply = null;
            mData = null;
        }

        public UiMyAuthenData Data
        {
            get { return mData; }
        }

        private UiMyAuthenData mData
        {
            // Creates and caches a default data object on first read when none is stored.
            get { return mPrivateData ?? (mPrivateData = new UiMyAuthenData()); }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
