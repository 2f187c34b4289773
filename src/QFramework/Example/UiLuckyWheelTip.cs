/*
 * Binds the tip panel's close and watch buttons and its tip text to the shared VmLuckyWheelTip
 * view model from VmCenter. Clicks run that view model's button handlers, and its TxtTip and
 * BtnWatch interactable values update the screen. Hiding the panel sets the wheel view's
 * GoBtnEmpty flag back to false. Panel data sits behind mData, which creates an empty
 * UiLuckyWheelTipData when read while unset and copies assignments into the base mUIData.
 */
using Loxodon.Framework.Binding; // 绑定
using System.Linq.Expressions; // 绑定
using System; // 绑定
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding.Builder;
using viva;
using DG.Tweening;
namespace QFramework.Example
{
    public class UiLuckyWheelTip : UIPanel
    {
        public Text TxtTip;
        public const string Name = "UiLuckyWheelTip";

        [SerializeField]public Button BtnClose;
        [SerializeField]public Button BtnWatch;


        BindingSet<UiLuckyWheelTip, VmLuckyWheelTip> bindingSet; // 绑定


        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to a new data object when the caller passes null or another data type.
            mData = uiData as UiLuckyWheelTipData ?? new UiLuckyWheelTipData();
            // The view model is fetched from VmCenter rather than created here, so each time this
            // panel initializes it binds to whatever instance VmCenter returns.
            bindingSet = this.CreateBindingSet<UiLuckyWheelTip, VmLuckyWheelTip>(VmCenter.GetVm<VmLuckyWheelTip>()); // 绑定

            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);

            bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
            bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
            bindingSet.Build(); // 绑定
        }

        protected override void OnOpen(IUIData uiData = null)
        {
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
            // UiLuckyWheelView binds GoBtnEmpty to its GoBtnEmpty object's active state, so hiding
            // this tip turns that object off.
            VmCenter.GetVm<VmLuckyWheelView>().GoBtnEmpty.Value = false;
        }

        protected override void OnClose()
        {
        }

        #region 空壳方法

        protected override void ClearUIComponents()
        {
            BtnClose = null;
            BtnWatch = null;
            mData = null;
        }

        public UiLuckyWheelTipData Data
        {
            get { return mData; }
        }

        private UiLuckyWheelTipData mPrivateData = null;

        private UiLuckyWheelTipData mData
        {
            get
            {
                // Creates the data object on first read, so Data is never null, even after
                // ClearUIComponents sets mData to null.
                return mPrivateData ?? (mPrivateData = new UiLuckyWheelTipData());
            }
            set
            {
                // Keeps the base panel's mUIData in step with the private field.
                mUIData = value;
                mPrivateData = value;
            }
        }

        #endregion
    }
}
