/*
 * The exploration entry panel. OnInit binds the explore and close buttons to VmExlporeView's
 * handlers. Besides the bindings, the panel runs a once-per-second tick. Writing a positive value
 * to MyTimer starts a repeating Unity invoke of UpdateTiemr, which raises the mDelTime UnityEvent.
 * Writing zero or less cancels that invoke.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiExlporeViewData : UIPanelData
    {

    }

    public class UiExlporeView : UIPanel
    {
        BindingSet<UiExlporeView, VmExlporeView> bsExlporeView;

        public const string Name = "UiExlporeView";

        [SerializeField] public Button BtnExlpore;
        [SerializeField] public Button BtnClose;

        UiExlporeViewData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiExlporeViewData ?? new UiExlporeViewData();
            bsExlporeView = this.CreateBindingSet<UiExlporeView, VmExlporeView>(VmCenter.GetVm<VmExlporeView>());
            bsExlporeView.Bind(BtnExlpore).For(v => v.onClick).To(vm => vm.BtnExlpore.OnBtn);
            bsExlporeView.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);

            bsExlporeView.Build();
        }
        /// <summary>
        /// Raised on every tick while the timer runs; no listener is added to it in this class.
        /// </summary>
        public UnityEvent mDelTime;

        /// <summary>
        /// Only writes matter, since reading always gives 0. A value above 0 starts the tick unless
        /// one is already running, so repeated positive writes don't stack; 0 or below stops it.
        /// </summary>
        public float MyTimer
        {
            get { return 0; }
            set
            {
                if (value > 0)
                {
                    if (!this.IsInvoking("UpdateTiemr"))
                    {
                        // The first call comes immediately, then one every second. The method is
                        // looked up by its string name, so the string must match UpdateTiemr
                        // exactly or nothing is invoked.
                        this.InvokeRepeating("UpdateTiemr", 0, 1);
                    }
                }
                else
                {
                    this.CancelInvoke("UpdateTiemr");
                }
            }
        }

        /// <summary>
        /// Reached only through the string-based InvokeRepeating above.
        /// </summary>
        protected void UpdateTiemr()
        {
            mDelTime.Invoke();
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
            BtnExlpore = null;
            BtnClose = null;

            mData = null;
        }

        public UiExlporeViewData Data
        {
            get
            {
                return mData;
            }
        }

        UiExlporeViewData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeViewData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
