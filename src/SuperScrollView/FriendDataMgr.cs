/*
 * Fills a paged scroll list of invited friends from the "tribute/friends" endpoint, with three
 * tabs chosen by the VmFriendMyInvite view model's type value. Each tab keeps its own page and
 * page bound (page1/MaxPage1, page2/MaxPage2, page3/MaxPage3) and maps to fixed level and
 * is_withdraw fields, sent as a ParamTiny serialized to JSON. Start runs Init and
 * DoRefreshDataSource, which reloads the current tab's page, caches the response per tab in
 * DataMng and updates the view model's friend counts. DoLoadMoreDataSource checks and advances
 * only the current tab's page before appending.
 */
using UnityEngine;
using DG.Tweening;
using QFramework.Example;
using QFramework;

namespace SuperScrollView
{
    public class FriendDataMgr : ScrollDataMgr
    {

        private void Start()
        {
            Init();
        }
        public void Init()
        {
            Debug.Log("ScrollView DataSource Init.");
            DoRefreshDataSource();
        }

        /// <summary>
        /// Refreshes whichever tab type currently selects. The list is cleared first, so entries
        /// start at id 0, and the tab's stored page number is sent as it is rather than reset.
        /// </summary>
        public override async void DoRefreshDataSource()
        {
            //这里要写唯一数据 不能重复
            mItemDataList.Clear(); int existCount = mItemDataList.Count;

            VmFriendMyInvite vm = VmCenter.GetVm<VmFriendMyInvite>();
            ParamTiny paramTiny = new ParamTiny();
            string url = "tribute/friends";

            // Tab mapping: type 1 sends level 1 with is_withdraw 1, type 2 sends level 2 with
            // is_withdraw 1, and type 3 sends level 0 with is_withdraw 0. For any other type no
            // field is set, so ParamTiny's default values are sent.
            switch (vm.type.Value)
            {
                case 1:
                    paramTiny.level = 1;
                    paramTiny.is_withdraw = 1;
                    paramTiny.page = vm.page1;
                    paramTiny.pagesize = vm.size;
                    break;
                case 2:
                    paramTiny.level = 2;
                    paramTiny.is_withdraw = 1;
                    paramTiny.page = vm.page2;
                    paramTiny.pagesize = vm.size;
                    break;
                case 3:
                    paramTiny.level = 0;
                    paramTiny.is_withdraw = 0;
                    paramTiny.page = vm.page3;
                    paramTiny.pagesize = vm.size;
                    break;
            }
            Debug.LogError(paramTiny.ToJson());

            var info = await WebUtil.Instance.RequestPost<FriendMyInvite>(url, paramTiny.ToJson());
            if (info.success)
            {
                // The response is cached in the DataMng slot for the same tab, and its allpage
                // becomes that tab's page bound for later load-more calls.
                switch (vm.type.Value)
                {
                    case 1:
                        DataMng.mFriendMyInvite1 = info;
                        vm.MaxPage1 = info.data.allpage;
                        break;
                    case 2:
                        DataMng.mFriendMyInvite2 = info;
                        vm.MaxPage2 = info.data.allpage;
                        break;
                    case 3:
                        DataMng.mFriendMyInvite3 = info;
                        vm.MaxPage3 = info.data.allpage;
                        break;
                }

               
                for (int i = 0; i < info.data.list.Count; ++i)
                {
                    int id = i + existCount; //这里要写唯一数据 不能重复
                    info.data.list[i].mId = id;
                    info.data.list[i].mChecked = false;
                    info.data.list[i].mIsExpand = false;
                    mItemDataList.Add(info.data.list[i]);
                }
                // Runs only after a successful response and after the entries are in the list; a
                // failed request does not call it.
                VmCenter.GetVm<VmFriendMyInvite>().UpdateFriCount(info);
            }
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            Debug.Log(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = " + mItemDataList.Count);
        }

        /// <summary>
        /// Example on tab 2: page2 = 1 and MaxPage2 = 3 makes page2 equal 2, posts level 2 and page
        /// 2, and appends with ids continuing from the current count. At page2 = 3 the method fires
        /// the callback and returns without a request. A type outside 1 to 3 skips the bound check
        /// and still posts.
        /// </summary>
        public override async void DoLoadMoreDataSource()
        {
            //这里要写唯一数据 不能重复
            int existCount = mItemDataList.Count;

            VmFriendMyInvite vm = VmCenter.GetVm<VmFriendMyInvite>();

            switch (vm.type.Value)
            {
                case 1:
                    if (vm.page1 >= vm.MaxPage1)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page1++;
                    break;
                case 2:
                    if (vm.page2 >= vm.MaxPage2)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page2++;
                    break;
                case 3:
                    if (vm.page3 >= vm.MaxPage3)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page3++;
                    break;
            }

            ParamTiny paramTiny = new ParamTiny();
            string url = "tribute/friends";

            // This second switch reads the page numbers after the first switch has advanced them.
            switch (vm.type.Value)
            {
                case 1:
                    paramTiny.level = 1;
                    paramTiny.is_withdraw = 1;
                    paramTiny.page = vm.page1;
                    paramTiny.pagesize = vm.size;
                    break;
                case 2:
                    paramTiny.level = 2;
                    paramTiny.is_withdraw = 1;
                    paramTiny.page = vm.page2;
                    paramTiny.pagesize = vm.size;
                    break;
                case 3:
                    paramTiny.level = 0;
                    paramTiny.is_withdraw = 0;
                    paramTiny.page = vm.page3;
                    paramTiny.pagesize = vm.size;
                    break;
            }
            Debug.LogError(paramTiny.ToJson());

            var info = await WebUtil.Instance.RequestPost<FriendMyInvite>(url, paramTiny.ToJson());

            if (info.success)
            {
                switch (vm.type.Value)
                {
                    case 1:
                        vm.MaxPage1 = info.data.allpage;
                        break;
                    case 2:
                        vm.MaxPage2 = info.data.allpage;
                        break;
                    case 3:
                        vm.MaxPage3 = info.data.allpage;
                        break;
                }
         
                for (int i = 0; i < info.data.list.Count; ++i)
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
