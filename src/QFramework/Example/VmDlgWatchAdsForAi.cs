/*
 * Holds the logic behind the booth-restore ad dialog. The constructor wires both buttons: close
 * pops the dialog off the BlackBg stack. Watch plays a rewarded ad, reports it to the server and
 * closes the dialog through CloseAiDlg when the request completes. ShowUi pushes the dialog only
 * after a chain of guard checks, and ShowOnBooth clears the IsClose flag before running those
 * checks.
 */
using cfg;
using Newtonsoft.Json;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
    public class VmDlgWatchAdsForAi : VmBase
    {
        private bool IsClose;

        public VmDlgWatchAdsForAi()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            BtnWatch.DelOnBtn = () =>
            {
                // The reward callback receives an id from AdsMgr. BtnWatch is passed to both the
                // ad call and the web request, presumably so they can control the button while
                // work is pending.
                Singleton<AdsMgr>.Instance.ShowAdsForReward(AdsPos.RewardAi, (id) =>
                {
                    WebCenter.ReqIndexWatchAds(BtnWatch, id,
                        CloseAiDlg);
                }, BtnWatch);
            };
        }

        public void CloseAiDlg()
        {
            Debug.Log("观看激励视频，城管走了，恢复营业");
            // Pops the top of the BlackBg stack, which is expected to be this dialog, then shows a
            // confirmation toast.
            BlackBg.Pop();
            Singleton<UiCenter>.Instance.ShowToast("已恢复营业！");
        }

        public void ShowOnBooth()
        {
            IsClose = false;
            ShowUi();
        }

        public void ShowUi()
        {
            if (!UnderUi.Ins.IsInHome)
            {
                return;
            }

            // The novice tutorial must be finished: with StepCurNovice 3 and StepMaxNovice 5 the
            // method returns without showing anything.
            if (DataMng.mUserData.StepCurNovice < DataMng.mUserData.StepMaxNovice)
            {
                return;
            }

            if (IsClose)
            {
                return;
            }

            // GetPanel may return null if the panel was never created, so the check covers both a
            // missing panel and an inactive one.
            var p1 = UIKit.GetPanel<UiDlgWatchAdsForAi>();
            if (null != p1 && p1.gameObject.activeSelf)
            {
                return;
            }

            var pw = UIKit.GetPanel<UiLuckyWheelView>();
            if (null != pw && pw.gameObject.activeSelf)
            {
                return;
            }

            // Any panel on either stack blocks the dialog, so it never opens on top of another
            // popup.
            if (BlackBg.UiPanels.Count > 0 || Navigation.UiPanels.Count > 0)
            {
                return;
            }

            if (!VmCenter.GetVm<VmBottomToggles>().ToggleSnack.Interactable.Value)
            {
                return;
            }

            BlackBg.Push<UiDlgWatchAdsForAi>();
        }

        public VmBtn BtnWatch = new VmBtn();
        public VmBtn BtnClose = new VmBtn();
    }
}
