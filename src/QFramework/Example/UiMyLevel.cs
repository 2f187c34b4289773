/*
 * Sets up a panel with one back button. OnInit stores the panel data, fetches the shared VmMyLevel
 * from VmCenter and binds the button's onClick to the view model's BtnBack.OnBtn, whose handler
 * closes this panel. ClearUIComponents drops the button reference and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using GameFramework;
using GameFramework.Event;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UniRx;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
    public class UiMyLevel : UIPanel
    {
        public const string Name = "UiMyLevel";

        [SerializeField]
        public Button BtnBack;

        private UiMyLevelData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        BindingSet<UiMyLevel, VmMyLevel> bsLevel;
        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to a fresh data object when the caller passes null or another type. The
            // mData setter stores the result in both the base mUIData and the private field.
            mData = uiData as UiMyLevelData ?? new UiMyLevelData();

            bsLevel = this.CreateBindingSet(VmCenter.GetVm<VmMyLevel>());

            bsLevel.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);


            bsLevel.Build();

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

            mData = null;
        }

        public UiMyLevelData Data
        {
            get
            {
                return mData;
            }
        }
        private UiMyLevelData mData
        {
            get
            {
                // After ClearUIComponents has nulled the field, a read yields a new empty data
                // object rather than null.
                return mPrivateData ?? (mPrivateData = new UiMyLevelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
