/*
 * Leaflet and advert panel. It binds its buttons, texts and the tomorrow marker to VmPublicityView
 * and runs side effects when it opens and hides. Opening sends an event saying the player is not
 * at home and shows a banner ad. On the first open only, it also spawns pool items. Hiding sends
 * the opposite home event and hides the banner. The view model decides the button state and all
 * text, so this class only passes them through.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class UiPublicityView : UiPanelTimer
	{
        public Transform TranDragonBone;

        [SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatch;
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Text TxtLeftWatchNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtFlyerNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtRetime;
		[SerializeField]
		public UnityEngine.UI.Text TxtTips;

		public const string Name = "UiPublicityView";

        /// <summary>
        /// Guards the one-time spawn in OnOpen. The flag belongs to this panel instance, so a newly
        /// created panel spawns its items again.
        /// </summary>
        private bool once = true;

        public CL.Pool mPool;

        public Transform BtnTomorrow;
        private BindingSet<UiPublicityView, VmPublicityView> bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiPublicityViewData ?? new UiPublicityViewData();
			bindingSet = this.CreateBindingSet<UiPublicityView, VmPublicityView>(VmCenter.GetVm<VmPublicityView>());
			bindingSet.Bind(BtnClose).For(v =>v.onClick).To(vm => vm.BtnClose.OnBtn);
			// BtnWatch gets two bindings: interactable follows the view model's Interactable
			// value, and onClick sends clicks to its OnBtn command.
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch).For(v =>v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(TxtFlyerNum).For(v => v.text).To(vm => vm.TxtFlyerNum.Value);
			bindingSet.Bind(TxtRetime).For(v =>v.text).To(vm => vm.TxtRetime.Value);
			// TxtTitle takes its text from the view model's TxtAddWatchNum.
			bindingSet.Bind(TxtTitle).For(v =>v.text).To(vm => vm.TxtAddWatchNum.Value);
			bindingSet.Bind(TxtTips).For(v =>v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(TxtLeftWatchNum).For(v =>v.text).To(vm => vm.TxtLeftWatchNum.Value);
			// BtnTomorrow's GameObject is tied to the ShowTomorrow flag that VmPublicityView sets
			// when the watch allowance runs out.
			bindingSet.Bind(BtnTomorrow.gameObject).For(v =>v.activeSelf).To(vm =>vm.ShowTomorrow.Value);
			bindingSet.Build();
		}
		protected override void OnOpen(IUIData uiData = null)
        {
            // Pairs with the InHome = true event sent in OnHide, so listeners treat the player as
            // away from home only while this panel is showing.
            TypeEventSystem.Send(new EventIsInHome() { InHome = false });
            if (once)
            {
                once = false;
                // Fifteen copies of the pool prefab are instantiated and activated, and each one's
                // DoStart is given the pool's RectTransform.
                for (int i = 0; i < 15; i++)
                {
                    Transform item = Instantiate(mPool.mPrefab).transform;
                    item.gameObject.SetActive(true);
                    item.GetComponent<UiItemAiOutside>().DoStart(mPool.GetComponent<RectTransform>());
                }
            }
            // The banner shown here is hidden again in OnHide.
            Singleton<AdsMgr>.Instance.ShowBanner();
        }
		protected override void OnShow()
		{
		}
		protected override void OnHide()
        {
            TypeEventSystem.Send(new EventIsInHome() { InHome = true });
            Singleton<AdsMgr>.Instance.HideBanner();
        }
        protected override void OnClose()
        {

        }

        void FixedUpdate()
        {

        }

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnWatch = null;
			TxtTitle = null;
			TxtLeftWatchNum = null;
			TxtFlyerNum = null;
			TxtRetime = null;
			TxtTips = null;
			
			mData = null;
		}
		
		public UiPublicityViewData Data => mData;

		#region private
		UiPublicityViewData mPrivateData = null;
		UiPublicityViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiPublicityViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
