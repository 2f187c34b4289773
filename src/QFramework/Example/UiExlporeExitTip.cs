/*
 * A popup with a close button and a confirm button, whose clicks are handled by the shared
 * VmExlporeExitTip view model rather than here. OnInit stores the panel data and fetches the view
 * model from VmCenter. It then binds each button's onClick to the matching VmBtn handler and
 * builds the binding set. The other lifecycle hooks are empty. ClearUIComponents drops the button
 * references and resets the data, so a later read of Data yields a fresh empty instance.
 */
using CL;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiExlporeExitTipData : UIPanelData
    {

    }

    public class UiExlporeExitTip : UIPanel
    {
        /// <summary>
        /// Holds the bindings made in OnInit; none of them take effect until Build is called.
        /// </summary>
        BindingSet<UiExlporeExitTip, VmExlporeExitTip> bindingSet;
        public const string Name = "UiExlporeExitTip";

        [SerializeField] public Button BtnClose;
        [SerializeField] public Button BtnOK;

        UiExlporeExitTipData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiExlporeExitTipData ?? new UiExlporeExitTipData();
            bindingSet = this.CreateBindingSet<UiExlporeExitTip, VmExlporeExitTip>(VmCenter.GetVm<VmExlporeExitTip>());
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
            bindingSet.Build();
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

        public UiExlporeExitTipData Data
        {
            get
            {
                return mData;
            }
        }

        /// <summary>
        /// Assigning updates both the base class's mUIData and the private backing field. Reading
        /// never returns null, because a missing value is replaced by a new empty data object on
        /// demand.
        /// </summary>
        UiExlporeExitTipData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeExitTipData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
