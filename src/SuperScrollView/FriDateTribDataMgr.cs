/*
 * Fills a paged scroll list from the "tribute/user_tribute_rank" endpoint, keeping its paging
 * state (page3, MaxPage3, size, TxtTip) in the VmFriendShipLog view model. Start runs Init, which
 * runs DoRefreshDataSource to clear the list and load the page that page3 names.
 * DoLoadMoreDataSource advances page3, appends the next page, then invokes mOnLoadMoreFinished.
 */
using System;
using QFramework.Example;
using UnityEngine;
using QFramework;

namespace SuperScrollView
{
    public class FriDateTribDataMgr : ScrollDataMgr
    {
        private void Start() {
            Init();
        }
        public void Init()
        {
            Debug.Log("ScrollView DataSource Init.");
            DoRefreshDataSource();
        }
        /// <summary>
        /// existCount is 0 after the Clear, so a page of 10 entries gets ids 0 to 9. The isInit
        /// block runs only after the awaited response, so the list view is first built once the
        /// entries have been added.
        /// </summary>
        public override async void DoRefreshDataSource()
        {
            //这里要写唯一数据 不能重复
            mItemDataList.Clear(); int existCount = mItemDataList.Count;

            VmFriendShipLog vm = VmCenter.GetVm<VmFriendShipLog>();
            string url = "tribute/user_tribute_rank";
            // days comes from TxtTip and pnum is fixed at 0; DoLoadMoreDataSource builds the same
            // query after advancing page3.
            string args = $"days={vm.TxtTip.Value}&page={vm.page3}&pagesize={vm.size}&pnum={0}";
            Debug.LogError(args);
            var info = await WebUtil.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(args));
            if (info.success)
            {
                DataMng.mInfoFriTributeLog = info;
                vm.MaxPage3 = info.data.allpage;
                for (int i = 0; i < info.data.list.Count; i++)
                {
                    int id = i + existCount; //这里要写唯一数据 不能重复
                    info.data.list[i].mId = id;
                    info.data.list[i].mChecked = false;
                    info.data.list[i].mIsExpand = false;
                    mItemDataList.Add(info.data.list[i]);
                }
            }
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            Debug.Log(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = " + mItemDataList.Count);
        }

        /// <summary>
        /// Example: with page3 = 2, MaxPage3 = 3 and 20 items already listed, this sends page 3 and
        /// gives its entries ids 20 onward. Once page3 reaches MaxPage3, no request is made and
        /// only the completion callback runs.
        /// </summary>
        public override async void DoLoadMoreDataSource()
        {
            //这里要写唯一数据 不能重复
            int existCount = mItemDataList.Count;

            VmFriendShipLog vm = VmCenter.GetVm<VmFriendShipLog>();
            if (vm.page3 >= vm.MaxPage3)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page3++;

            string url = "tribute/user_tribute_rank";
            string args = $"days={vm.TxtTip.Value}&page={vm.page3}&pagesize={vm.size}&pnum={0}";
            Debug.LogError(args);
            var info = await WebUtil.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(args));
            if (info.success)
            {
                vm.MaxPage3 = info.data.allpage;
                for (int i = 0; i < info.data.list.Count; i++)
                {
                    int id = i + existCount; //这里要写唯一数据 不能重复
                    info.data.list[i].mId = id;
                    info.data.list[i].mChecked = false;
                    info.data.list[i].mIsExpand = false;
                    mItemDataList.Add(info.data.list[i]);
                }
            }
            mTotalDataCount = mItemDataList.Count;
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
            Debug.Log(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = " + mItemDataList.Count);
        }
    }
}
