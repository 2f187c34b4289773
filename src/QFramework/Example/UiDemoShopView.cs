/*
 * Displays the demo shop as a scrolling list. OnInit binds the ScrollView's ListVm to the mList of
 * the shared VmDemoShopView. VmDemoShopView.UpdateVm opens this panel and fills that list from
 * shop data. OnOpen also broadcasts an EventUnderUi with show set to true through TypeEventSystem.
 * The panel's UiDemoShopViewData is created lazily and is cleared together with the scroll view
 * reference.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.ViewModels;
using Spine.Unity;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using CL;

namespace QFramework.Example
{
    public class UiDemoShopViewData : UIPanelData
    {
    }

    public class UiDemoShopView : UIPanel
    {
        public const string Name = "UiDemoShopView";

        [SerializeField] public CUiList ScrollView;

        private UiDemoShopViewData mPrivateData;
        private Loxodon.Framework.Binding.Builder.BindingSet<UiDemoShopView, VmDemoShopView>

            bindingSet;

        protected override void ProcessMsg (int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // When uiData is null or of another type, an empty UiDemoShopViewData is used instead.
            mData = uiData as UiDemoShopViewData ?? new UiDemoShopViewData();
            bindingSet = this.CreateBindingSet<UiDemoShopView, VmDemoShopView>(VmCenter
                .GetVm<VmDemoShopView>());

            bindingSet.Bind(ScrollView).For(v => v.ListVm).To(vm => vm.mList.Value);

            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            TypeEventSystem.Send(new EventUnderUi() {show = true});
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
            ScrollView = null;

            mData = null;
        }

        public UiDemoShopViewData Data
        {
            get { return mData; }
        }

        UiDemoShopViewData mData
        {
            get { return mPrivateData ?? (mPrivateData = new UiDemoShopViewData()); }
            set
            {
                // The setter keeps the base mUIData and the private field in step, and assigning
                // null clears both of them.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
