/*
 * Shows a popup panel with two buttons and connects it to the VmExlporeViewExplainOne view model
 * that VmCenter returns. OnInit stores the incoming panel data. It then binds each button's click
 * to its VmBtn's OnBtn, and binds OK's interactable flag to BtnOK.Interactable.Value. The other
 * lifecycle hooks are empty, and ClearUIComponents drops the button references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;

namespace QFramework.Example
{
    public class UiExlporeViewExplainOne : UIPanel
    {
        BindingSet<UiExlporeViewExplainOne, VmExlporeViewExplainOne> bsExlporeViewExplainOne;
        
        public const string Name = "UiExlporeViewExplainOne";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Button BtnOK;
        
        private UiExlporeViewExplainOneData mPrivateData = null;
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // If the argument is null or is not a UiExlporeViewExplainOneData, a new default
            // instance is stored instead.
            mData = uiData as UiExlporeViewExplainOneData ?? new UiExlporeViewExplainOneData();

            bsExlporeViewExplainOne = this.CreateBindingSet<UiExlporeViewExplainOne, VmExlporeViewExplainOne>(VmCenter.GetVm<VmExlporeViewExplainOne>());
            bsExlporeViewExplainOne.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsExlporeViewExplainOne.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bsExlporeViewExplainOne.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
            // Bindings take effect only when Build runs, so any added Bind call must come before
            // it.
            bsExlporeViewExplainOne.Build();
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
            BtnOK = null;
            
            // This goes through the setter and clears both stored references; a later Data read
            // then returns a fresh default instance, never null.
            mData = null;
        }

        public UiExlporeViewExplainOneData Data => mData;

        UiExlporeViewExplainOneData mData
        {
            // Creates and caches a default instance on first read, so Data is never null.
            get => mPrivateData ?? (mPrivateData = new UiExlporeViewExplainOneData());
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
