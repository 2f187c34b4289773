/*
 * View model for the exit-exploration popup. ShowExlporeExit records the card index and rebuilds
 * DataMng's shared reward list from the run's coin, diamond and prosperity totals. Close abandons
 * the run: it hides this popup and the draw view, sends EventEndTanXian and shows a toast. Watch
 * plays a rewarded ad. When the ad reports success, the card at curIndex is moved out of the draw
 * view, every card is made touchable again and the draw main screen is reopened.
 */
using QFramework;
using System;

namespace QFramework.Example
{
    public class VmExlporeExit : VmBase
    {
        /// <summary>
        /// Set by ShowExlporeExit and read only when the ad callback fires, not when Watch is
        /// pressed.
        /// </summary>
        public int curIndex;
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmList mList = new VmList();

        public VmExlporeExit()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                UIKit.HidePanel<UiExlporeExit>();
                UIKit.HidePanel<UiExlporeDrawView>();
                TypeEventSystem.Send<EventEndTanXian>();
                UiCenter.Instance.ShowToast("您放弃了本次探索");

            };
            BtnWatch.DelOnBtn = () =>
            {
                // Takes the card index as a parameter so that the same delegate can also be handed
                // to GetExlporeWatch.
                Action<int> suc = (int i) =>
                {
                    UIKit.GetPanel<UiExlporeDrawView>().MoveOutOne(i);
                    foreach (var item in DataMng.Instance.mListItemCard)
                    {
                        item.CanTouch = true;
                    }
                    UiCenter.Instance.ShowExlporeDrawMain(DataMng.Instance.mListItemCard);
                    UIKit.HidePanel<UiExlporeExit>();
                };
                // The ad position comes from DataMng. The success callback runs suc directly with
                // curIndex, then also passes suc, the button and the index to GetExlporeWatch.
                AdsMgr.Instance.ShowAdsForReward(DataMng.Instance.mExlporeAdsPos, (string id) => {
                    suc(curIndex);
                    UiCenter.Instance.GetExlporeWatch(BtnWatch, id, suc, curIndex);
                }, BtnWatch);
            };
        }

        public void ShowExlporeExit(int index)
        {
            // Clears the IsOnLineOrExlp flag before storing the index.
            DataMng.Instance.IsOnLineOrExlp = false; curIndex = index;
            DataMng.Instance.mListExlporeExit.Clear();
            // Entries are added in a fixed order, coin then diamond then prosperity, and a total
            // of zero or less is skipped. For example, coin 50, diamond 0 and prosperity 3 give
            // two entries: coin, then prosperity.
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
