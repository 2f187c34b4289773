/*
 * Offers the offline reward. ShowOnLineBack stores the OfflineData and returns early when
 * DataMng.IsGreenHand() is true; otherwise it pushes the panel with the coin amount and the
 * multiplier text. The panel binds its widgets to the VmOnLineBack from VmCenter. It sends
 * EventIsInHome with InHome false on open and true on hide. Close re-enables its button and pops
 * BlackBg. Watch requests a rewarded ad; that ad's callback pops the panel, shows the reward coins
 * and passes the ad id to UiCenter.OfflineGet.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using ToolsDT;
using Random = UnityEngine.Random;
using System;
using DG.Tweening;
using TMPro;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	// Generate Id:c25cd1b4-c53c-4066-99b8-6ab9a9e42c42
	public class UiOnLineBackData : UIPanelData
	{
	}


    public class UiOnLineBack : UIPanel
    {
        public TextMeshProUGUI TxtBei;

        public const string Name = "UiOnLineBack";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Text TxtGetCoinNum;
        [SerializeField]
        public Button BtnWatch;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        private BindingSet<UiOnLineBack, VmOnLineBack> bindingSet;

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiOnLineBackData ?? new UiOnLineBackData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmOnLineBack>());
            // Each onClick gets OnBtn bound by reflection to the matching VmBtn instance, so a
            // press runs that button's DelOnBtn.
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnClose)));
            bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
            bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnWatch)));
            bindingSet.Bind(TxtGetCoinNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Bind(TxtBei).For(v => v.text).To(vm => vm.TxtBei.Value);

            
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            // InHome stays false from this open until OnHide sends true.
            TypeEventSystem.Send(new EventIsInHome() { InHome = false});
        }

        protected override void OnShow()
        {

        }

        protected override void OnHide()
        {
            TypeEventSystem.Send(new EventIsInHome() { InHome = true});
        }

        protected override void OnClose()
        {
        }
		protected override void ClearUIComponents()
		{
			BtnClose = null;
			TxtGetCoinNum = null;
			BtnWatch = null;
			
			mData = null;
		}
		
        private UiOnLineBackData mPrivateData = null;

        public UiOnLineBackData Data
        {
            get { return mData; }
        }

        UiOnLineBackData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiOnLineBackData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }
    }

    public class VmOnLineBack : VmBase
    {
        public OfflineData mData;
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmString TxtNum = new VmString();
        public VmString TxtBei = new VmString();
        public VmOnLineBack()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable(true);
                BlackBg.Pop();
            };
            BtnWatch.DelOnBtn = () =>
            {
                // The panel is popped inside the ad callback, not when the button is pressed.
                // BtnWatch is also handed to the ad call.
                AdsMgr.Instance.ShowAdsForReward(0,id => {
                    BlackBg.Pop();
                    // The reward uses the undivided GetCoinRate result. With a rate of 1000 and a
                    // multiple of 2, the panel text shows 500, but this shows 1000.
                    var coin = MonoSingleton<DataMng>.Instance.GetCoinRate(VmCenter.GetVm<VmOnLineBack>().mData.offline_double);
                    VmCenter.GetVm<VmLuckyWheelGetReward>().ShowGetCoin(coin);
                    UiCenter.Instance.OfflineGet(id, BtnWatch);
                }, BtnWatch, null);
            };
        }
        public void ShowOnLineBack(OfflineData data)
        {
            // mData is stored before the early return, so it is updated even when the panel is
            // skipped.
            mData = data;
            if (MonoSingleton<DataMng>.Instance.IsGreenHand()) return;
            BlackBg.Push<UiOnLineBack>();
            MonoSingleton<DataMng>.Instance.IsOnLineOrExlp = false;
            // The amount shown is the rate divided by multiple: for example, a rate of 1000 with
            // multiple 2 gives Coin2Str(500). Appending "" turns the result into a string.
            TxtNum.Value = MonoSingleton<DataMng>.Instance.Coin2Str(MonoSingleton<DataMng>.Instance.GetCoinRate(data.offline_double) / data.multiple) + "";
            TxtBei.Value = string.Format("{0}倍领取",data.multiple);
        }

    }
}
