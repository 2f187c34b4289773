/*
 * Declares an empty data type and a popup panel that binds its Close and OK buttons to
 * VmExlporeViewExplainTwo from VmCenter. OnInit stores the given data, falling back to a new
 * default when needed. It then binds clicks to each VmBtn's OnBtn and OK's interactable flag to
 * BtnOK.Interactable.Value, and calls Build last. ClearUIComponents nulls the buttons and the
 * data, and the other hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;

namespace QFramework.Example
{
    public class UiExlporeViewExplainTwoData : UIPanelData
    {
    }

    public class UiExlporeViewExplainTwo : UIPanel
    {
        BindingSet<UiExlporeViewExplainTwo, VmExlporeViewExplainTwo> bsExlporeViewExplainTwo;
        
        public const string Name = "UiExlporeViewExplainTwo";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Button BtnOK;
        
        private UiExlporeViewExplainTwoData mPrivateData = null;
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing argument or one of the wrong data type is replaced by a new default
            // instance.
            mData = uiData as UiExlporeViewExplainTwoData ?? new UiExlporeViewExplainTwoData();

            bsExlporeViewExplainTwo = this.CreateBindingSet<UiExlporeViewExplainTwo, VmExlporeViewExplainTwo>(VmCenter.GetVm<VmExlporeViewExplainTwo>());
            bsExlporeViewExplainTwo.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsExlporeViewExplainTwo.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bsExlporeViewExplainTwo.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
            // Build must follow every Bind call for those bindings to apply.
            bsExlporeViewExplainTwo.Build();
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
            
            mData = null;
        }

        public UiExlporeViewExplainTwoData Data => mData;

        UiExlporeViewExplainTwoData mData
        {
            // Lazily creates and caches a default instance, so reads after a reset never return
            // null.
            get { return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainTwoData()); }
            set
            {
                // Keeps the base class's mUIData and the private field pointing at the same value.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
