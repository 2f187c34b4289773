/*
 * Drives a LoopListView2 list with a pull-up-to-load-more footer for a ScrollDataMgr data source.
 * The data managers call InitPullLoadMoreScripts after their first page arrives; it sizes the list
 * one slot larger than the data so the last slot holds a loading tip, and hooks up the drag
 * callbacks. Dragging past the end moves mLoadingTipStatus from None to WaitRelease. Releasing
 * moves it to WaitLoad and asks the data source for more, and OnDataSourceLoadMoreFinished returns
 * it to None and resizes the list. When asked for a negative index with no data, it shows a
 * placeholder once and drops the drag handlers.
 */
using UnityEngine;
using QFramework;

namespace SuperScrollView
{
    public class PullToLoadMoreScript : MonoBehaviour
    {
        public LoopListView2 mLoopListView;

        /// <summary>
        /// This is the height the footer tip takes while visible. OnDraging also uses it as the
        /// pull distance needed to arm loading.
        /// </summary>
        float mLoadingTipItemHeight = 250;
        LoadingTipStatus mLoadingTipStatus = LoadingTipStatus.None;

        public ScrollDataMgr dataSourceMgr;

        int mLoadMoreCount = 1;

        /// <summary>
        /// Counts placeholder builds; the placeholder is built only while this is 0, so it appears
        /// once.
        /// </summary>
        private int hasNoData;

        void Start()
        {
        }

        public void InitPullLoadMoreScripts()
        {
            if (mLoopListView != null && dataSourceMgr != null)
            {
                Debug.Log(">>>>>>>>>>>>>>>>InitPullLoadMoreScripts, IniteListView");
                // The +1 slot is the loading tip: with 10 items, indexes 0 to 9 are data and index
                // 10 is the footer built from ItemPrefab0.
                mLoopListView.InitListView(dataSourceMgr.TotalItemCount + 1, OnGetItemByIndex);
                mLoopListView.mOnBeginDragAction = OnBeginDrag;
                mLoopListView.mOnDragingAction = OnDraging;
                mLoopListView.mOnEndDragAction = OnEndDrag;
            }
        }

        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            LoopListViewItem2 item = null;    

            // The first negative index seen while the source is empty builds the ItemPrefab2
            // placeholder, passes the counter to IsNoData and unhooks the drag handlers so no
            // load-more can start. Any later negative index gets null.
            if (index < 0 && hasNoData == 0 && dataSourceMgr.TotalItemCount==0)
            {
                hasNoData++;
                mLoopListView.IsNoData = hasNoData;
                item = listView.NewListViewItem("ItemPrefab2");
                mLoopListView.mOnBeginDragAction = null;
                mLoopListView.mOnDragingAction = null;
                mLoopListView.mOnEndDragAction = null;
                return item;
            }
            else if(index < 0)
            {
                return null;
            }
            else
            {

                if(index == dataSourceMgr.TotalItemCount)
                {
                    item = listView.NewListViewItem("ItemPrefab0");
                    UpdateLoadingTip(item);
                    return item;
                }

                var itemData = dataSourceMgr.GetItemDataByIndex(index);
                if (itemData == null)
                {
                    return null;
                }
                item = listView.NewListViewItem("ItemPrefab1");
                UIElement itemScript = item.GetComponent<UIElement>();
                if (item.IsInitHandlerCalled == false)
                {
                    item.IsInitHandlerCalled = true;
                }
                if (index == dataSourceMgr.TotalItemCount - 1)
                {
                    item.Padding = 0;
                }
                itemScript.SetItemData(itemData, index);

            }
            

            return item;
        }

        void UpdateLoadingTip(LoopListViewItem2 item)
        {
            if (item == null)
            {
                return;
            }
            ListItem0 itemScript = item.GetComponent<ListItem0>();
            if (itemScript == null)
            {
                return;
            }
            // In None the tip is hidden and collapsed to height 0, so it takes no space below the
            // last item.
            if (mLoadingTipStatus == LoadingTipStatus.None)
            {
                itemScript.mRoot.SetActive(false);
                item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);
                return;
            }
            else if (mLoadingTipStatus == LoadingTipStatus.WaitRelease)
            {
                itemScript.mRoot.SetActive(true);
                itemScript.mText.text = "松开加载更多";
                itemScript.mArrow.SetActive(true);
                itemScript.mWaitingIcon.SetActive(false);
                item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, mLoadingTipItemHeight);

            }
            else if (mLoadingTipStatus == LoadingTipStatus.WaitLoad)
            {
                itemScript.mRoot.SetActive(true);               
                itemScript.mArrow.SetActive(false);
                itemScript.mWaitingIcon.SetActive(true);
                itemScript.mText.text = "加载中...";
                item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, mLoadingTipItemHeight);

            }
        }

        void OnBeginDrag()
        {

        }

        /// <summary>
        /// Acts only while the tip is None or WaitRelease, and only when both the footer and the
        /// last data item are shown.
        /// </summary>
        void OnDraging()
        {
            if (mLoopListView.ShownItemCount == 0)
            {
                return;
            }
            if (mLoadingTipStatus != LoadingTipStatus.None && mLoadingTipStatus != LoadingTipStatus.WaitRelease)
            {
                return;
            }
            LoopListViewItem2 item = mLoopListView.GetShownItemByItemIndex(dataSourceMgr.TotalItemCount);
            if (item == null)
            {
                return;
            }
            LoopListViewItem2 lastItem = mLoopListView.GetShownItemByItemIndex(dataSourceMgr.TotalItemCount - 1);
            if (lastItem == null)
            {
                return;
            }
            // Loading is armed once the last item's bottom-left corner y plus the viewport size
            // reaches mLoadingTipItemHeight. With a viewport of 800 and a corner y of -600 the sum
            // is 200, below 250, so nothing changes; at -500 it is 300 and the tip switches to
            // WaitRelease. Dropping back below resets WaitRelease to None.
            if (mLoopListView.GetItemCornerPosInViewPort(lastItem, ItemCornerEnum.LeftBottom).y + mLoopListView.ViewPortSize >= mLoadingTipItemHeight)
            {
                if (mLoadingTipStatus != LoadingTipStatus.None)
                {
                    return;
                }
                mLoadingTipStatus = LoadingTipStatus.WaitRelease;
                UpdateLoadingTip(item);
            }
            else
            {
                if(mLoadingTipStatus != LoadingTipStatus.WaitRelease)
                {
                    return;
                }
                mLoadingTipStatus = LoadingTipStatus.None;
                UpdateLoadingTip(item);
            }
        }

        void OnEndDrag()
        {
            if (mLoopListView.ShownItemCount == 0)
            {
                return;
            }
            if (mLoadingTipStatus != LoadingTipStatus.None && mLoadingTipStatus != LoadingTipStatus.WaitRelease)
            {
                return;
            }
            LoopListViewItem2 item = mLoopListView.GetShownItemByItemIndex(dataSourceMgr.TotalItemCount);
            if (item == null)
            {
                return;
            }
            //update content size
            mLoopListView.OnItemSizeChanged(item.ItemIndex);
            // The size update runs before this check, so the tip's current height is applied even
            // when the drag ends without arming a load.
            if (mLoadingTipStatus != LoadingTipStatus.WaitRelease)
            {
                return;
            }
            mLoadingTipStatus = LoadingTipStatus.WaitLoad;
            UpdateLoadingTip(item);

            
            // The batch size passed on is read from the VmDetails view model and replaces
            // mLoadMoreCount on every release.
            QFramework.Example.VmDetails vm = VmCenter.GetVm<QFramework.Example.VmDetails>();
            mLoadMoreCount = vm.size;
            // OnDataSourceLoadMoreFinished is the completion callback; the tip stays in WaitLoad
            // until it runs.
            dataSourceMgr.RequestLoadMoreDataList(mLoadMoreCount, OnDataSourceLoadMoreFinished);
            
        }

        private void OnDataSourceLoadMoreFinished()
        {
            Debug.Log(string.Format("mLoopListView.ShownItemCount: {0}, tipStatus: {1}, dataSourceMgr.TotalItemCount: {2}", mLoopListView.ShownItemCount, mLoadingTipStatus.ToString(), dataSourceMgr.TotalItemCount));
            if (mLoopListView.ShownItemCount == 0)
            {
                return;
            }
            // Only a pending WaitLoad is closed. The list is resized to the new total plus the
            // footer slot without resetting the scroll position, and shown items are redrawn so
            // the footer collapses back to height 0.
            if (mLoadingTipStatus == LoadingTipStatus.WaitLoad)
            {
                mLoadingTipStatus = LoadingTipStatus.None;
                mLoopListView.SetListItemCount(dataSourceMgr.TotalItemCount + 1,false);
                mLoopListView.RefreshAllShownItem();
            }
        }

    }
}
