/*
 * View model for the reward summary panel. ShowExlporeExit clears DataMng's shared
 * mListExlporeExit and adds one entry for each positive total, in the order coin, diamond,
 * prosperity. It then hands the list to mList, which the panel's CUiList is bound to. OK hides the
 * reward and draw panels, passes the button to UiCenter.GetExlporeRewardData, then sends
 * EventEndTanXian.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmExlporeGetReward : VmBase
    {
        public VmBtn BtnOK = new VmBtn();
        public VmList mList = new VmList();

        public VmExlporeGetReward()
        {
            BtnOK.DelOnBtn = () =>
            {
                BtnOK.SetEnable();
                UIKit.HidePanel<UiExlporeGetReward>();
                UIKit.HidePanel<UiExlporeDrawView>();
                UiCenter.Instance.GetExlporeRewardData(BtnOK);
                TypeEventSystem.Send<EventEndTanXian>();
            };
        }
        public void ShowExlporeExit()
        {
            // VmExlporeExit.ShowExlporeExit also rebuilds this same DataMng list, so whichever of
            // the two runs last decides its content.
            DataMng.Instance.mListExlporeExit.Clear();
            if (DataMng.Instance.mExlporeCoin > 0)
            {
                ItemExlporeExit a = new ItemExlporeExit();
                a.type = "coin";
                a.number = DataMng.Instance.mExlporeCoin;
                DataMng.Instance.mListExlporeExit.Add(a);
            }
            if (DataMng.Instance.mExlporeDiamond > 0)
            {
                ItemExlporeExit a = new ItemExlporeExit();
                a.type = "diamond";
                a.number = DataMng.Instance.mExlporeDiamond;
                DataMng.Instance.mListExlporeExit.Add(a);
            }
            // If all three totals are zero or less, the list ends up empty and the panel shows no
            // items.
            if (DataMng.Instance.mExlporeProsperity > 0)
            {
                ItemExlporeExit a = new ItemExlporeExit();
                a.type = "prosperity";
                a.number = DataMng.Instance.mExlporeProsperity;
                DataMng.Instance.mListExlporeExit.Add(a);
            }
            mList.SetListItem<ItemExlporeExit, VmItemExlporeExitCard>(DataMng.Instance.mListExlporeExit);
        }
    }
}
