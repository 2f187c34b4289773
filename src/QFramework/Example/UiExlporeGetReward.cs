/*
 * A reward summary popup: an OK button plus a CUiList whose contents come from the
 * VmExlporeGetReward view model. OnInit binds the button click to the view model's BtnOK handler.
 * It also binds the list's ListVm to the view model's mList value, so whatever
 * VmExlporeGetReward.ShowExlporeExit puts into that list appears here. The lifecycle hooks other
 * than OnInit do nothing.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiExlporeGetRewardData : UIPanelData
    {

    }

    public class UiExlporeGetReward : UIPanel
    {
        BindingSet<UiExlporeGetReward, VmExlporeGetReward> bindingSet;
        public const string Name = "UiExlporeGetReward";

        [SerializeField] public Button BtnOK;
        /// <summary>
        /// This field is public without SerializeField; its items come only through the binding in
        /// OnInit.
        /// </summary>
        public CUiList mList;

        UiExlporeGetRewardData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiExlporeGetRewardData ?? new UiExlporeGetRewardData();
            bindingSet = this.CreateBindingSet<UiExlporeGetReward, VmExlporeGetReward>(VmCenter.GetVm<VmExlporeGetReward>());
            bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            // The list content is refreshed through this binding, not by any code in this panel.
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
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
            BtnOK = null;

            mData = null;
        }

        public UiExlporeGetRewardData Data
        {
            get
            {
                return mData;
            }
        }

        /// <summary>
        /// Same pattern as the other panels: assigning also sets mUIData, and reading lazily
        /// creates an empty data object, so it is never null.
        /// </summary>
        UiExlporeGetRewardData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeGetRewardData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
