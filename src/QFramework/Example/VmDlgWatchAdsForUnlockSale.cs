using cfg;
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmDlgWatchAdsForUnlockSale : VmBase
    {
        /// <summary>
        /// Wires the two buttons of the sale-unlock ad dialog. Close pops the dialog and, the first
        /// time only, plays the opening effect and moves the guide on. Watch plays a rewarded ad
        /// and reports it with ReqIndexUpdateSeller.
        /// </summary>
        public VmDlgWatchAdsForUnlockSale()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();

                // DataMng.ShowOpenEffect works as a one-shot flag. Once it is set, later closes
                // only pop the dialog and skip the fly button and guide step 06.
                if (!DataMng.ShowOpenEffect)
                {
                    DataMng.ShowOpenEffect = true;
                    VmCenter.GetVm<VmNewGameMain>().FlyBtn.Value = true;
                    VmCenter.GetVm<VmNewGuide>().ShowStep06();
                }
            };
            BtnWatch.DelOnBtn = () =>
            {
                Singleton<AdsMgr>.Instance.ShowAdsForReward(AdsPos.RewardSale, (id) =>
                {
                    // Unlike the booth dialog, no completion callback is passed, so nothing here
                    // closes the dialog after the request.
                    WebCenter.ReqIndexUpdateSeller(BtnWatch, id);
                }, BtnWatch);
            };
        }

        public void ShowUi()
        {
            // No guard checks are made here; the dialog is pushed onto BlackBg every time ShowUi
            // is called.
            BlackBg.Push<UiDlgWatchAdsForUnlockSale>();
        }

        public VmBtn BtnWatch = new VmBtn();
        public VmBtn BtnClose = new VmBtn();
        public VmBool ShowBtnClose = new VmBool();
    }
}
