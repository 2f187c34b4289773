/*
 * An explanation popup with close and OK buttons, bound to VmExlporeViewExplainFour. OnInit binds
 * both buttons' onClick to the view model handlers. It also binds BtnOK.interactable to that
 * button's Interactable value in the view model, so the view model can enable or disable OK. The
 * other lifecycle hooks are empty.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiExlporeViewExplainFourData : UIPanelData
    {

    }

    public class UiExlporeViewExplainFour : UIPanel
    {
        BindingSet<UiExlporeViewExplainFour, VmExlporeViewExplainFour> bsExlporeViewExplainFour;
        public const string Name = "UiExlporeViewExplainFour";

        [SerializeField] public Button BtnClose;
        [SerializeField] public Button BtnOK;

        UiExlporeViewExplainFourData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiExlporeViewExplainFourData ?? new UiExlporeViewExplainFourData();
            bsExlporeViewExplainFour = this.CreateBindingSet<UiExlporeViewExplainFour, VmExlporeViewExplainFour>(VmCenter.GetVm<VmExlporeViewExplainFour>());
            bsExlporeViewExplainFour.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsExlporeViewExplainFour.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);

            // BtnOK gets two bindings from the same VmBtn, one for the click and one for
            // interactable; BtnClose has only the click binding.
            bsExlporeViewExplainFour.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);

            // Must come after every Bind call; bindings declared after Build are not part of this
            // build.
            bsExlporeViewExplainFour.Build();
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

        public UiExlporeViewExplainFourData Data
        {
            get
            {
                return mData;
            }
        }

        /// <summary>
        /// Assigning keeps mUIData and the backing field in step, and the getter lazily creates an
        /// empty object, so it never returns null.
        /// </summary>
        UiExlporeViewExplainFourData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainFourData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
