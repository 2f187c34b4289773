/*
 * Feeds paged server data into scroll lists. A MonoBehaviour base keeps the row list (ItemBase)
 * and two delayed-request flags that Update counts down; seven subclasses fill that list from web
 * endpoints. Each subclass refresh clears the list, posts a request, stamps the returned rows with
 * sequential mId values and appends them. On its first run it initializes the PullToLoadMoreScript
 * on the same GameObject, then fires the pending refresh callback. The paging load-more methods
 * compare the view model's page with the max page from the last response, advance the page, append
 * rows and call the load-more callback. Page, size and max page live on view models fetched from
 * VmCenter, so other readers of those view models share that state.
 */
using System;
using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

namespace SuperScrollView
//Scroll图相关
{
    //数据层1
    public class RankDataMgr : ScrollDataMgr
    {
        /// <summary>
        /// Unity calls Start once before the first frame, so each list loads its first page as soon
        /// as the component is enabled.
        /// </summary>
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
        /// Because this is async void, it returns to its caller at the first await and the rest
        /// runs when the request completes. No caller can await it or catch its exceptions.
        /// </summary>
        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            // After Clear this is always 0, so the mIds stamped on a refresh start at 0 and equal
            // each row's list index.
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmRankView>();
           
            string args = "";
            string url = "index/rank";
            // The tab index selects the page counter: 0 uses page1 and 1 uses page2; any other
            // value leaves args empty. Inside each case the ternary is fixed: tab 0 sends type=1
            // and tab 1 sends type=0. Example: tab 0, page1 = 1, size = 10 gives
            // "page=1&pagesize=10&pnum=0&type=1".
            switch (vm.type.Value)
            {
                case  0:
                    vm.TxtUserScoreOrCash.Value = "累计金币收益";
                    args = string.Format("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page1, vm.size,0, (vm.type.Value==0)?1: 0);
                    Debug.LogError(args);
                    break;
                case  1:
                    vm.TxtUserScoreOrCash.Value = "累计收益";
                    args = string.Format("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page2, vm.size, 0, (vm.type.Value == 0) ? 1 : 0);
                    Debug.LogError(args);
                    break;
            }

            // The query-style string goes through ExternMethod.GetJsonArgs before it is posted.
            InfoRank m = await WebUtil.Instance.RequestPost<InfoRank>(url, ExternMethod.GetJsonArgs(args));
            // On an unsuccessful response no rows are added, but the init and callback steps below
            // still run, so the view is told the refresh finished with an empty list.
            if (m.success)
            {
                // The whole response is kept in DataMng so other code can read it without another
                // request.
                DataMng.mRankInfo = m;
                switch (vm.type.Value)
                {
                    case 0:
                        // allpage becomes the limit that DoLoadMoreDataSource checks before it
                        // requests another page for this tab.
                        vm.MaxPage1 = m.data.allpage;
                        break;
                    case 1:
                        vm.MaxPage2 = m.data.allpage;
                        break;
                }

                for (int i = 0; i < m.data.list.Count; i++)
                {
                    // Row ids continue from the count taken before the loop; on refresh that is 0,
                    // so ids run 0, 1, 2, and so on.
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }
            
            // Runs only after the first refresh has put rows in the list, so the pull-to-load
            // script starts with data. It expects a PullToLoadMoreScript on the same GameObject.
            // Clearing the flag keeps later refreshes from initializing it again.
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit =false;
            }
            // If another delayed refresh is already queued, the callback is left for that later
            // run. Otherwise it is taken into a local and cleared before it is invoked. This way a
            // callback that calls RequestRefreshDataList again keeps its new callback instead of
            // having it wiped.
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        /// <summary>
        /// Unlike refresh, the list is not cleared: count is the current size, so new ids continue
        /// from it. Example: with 20 rows loaded, a page of 10 gets mIds 20 to 29.
        /// </summary>
        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmRankView>();
            
            switch (vm.type.Value)
            {
                case 0:
                    // When the last known page has been reached, no request is made, but the
                    // callback still fires so the pull-to-load UI can end its loading state.
                    if (vm.page1 >= vm.MaxPage1)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }

                        return;
                    }

                    // The page number is advanced before the request and is kept even if the
                    // response is unsuccessful.
                    vm.page1++;
                    break;
                case 1:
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
            }


            string args = "";
            string url = "index/rank";
            switch (vm.type.Value)
            {
                case  0:
                    vm.TxtUserScoreOrCash.Value = "繁荣度";
                    args = string.Format("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page1, vm.size, 0, (vm.type.Value == 0) ? 1 : 0);
                    Debug.LogError(args);
                    break;
                case  1:
                    vm.TxtUserScoreOrCash.Value = "累计收益";
                    args = string.Format("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page2, vm.size, 0, (vm.type.Value == 0) ? 1 : 0);
                    Debug.LogError(args);
                    break;
            }

            // Same request shape as in refresh, built from the page number that was just advanced.
            InfoRank m = await WebUtil.Instance.RequestPost<InfoRank>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                switch (vm.type.Value)
                {
                    case 0:
                        vm.MaxPage1 = m.data.allpage;
                        break;
                    case 1:
                        vm.MaxPage2 = m.data.allpage;
                        break;
                }

                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }
            
            // mTotalDataCount is updated here from the list size; the refresh path does not set
            // it.
            mTotalDataCount = mItemDataList.Count;
            // The callback fires whether or not the request succeeded. Unlike the refresh callback
            // it is not cleared, so it stays set until RequestLoadMoreDataList replaces it.
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
            
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }
    }
    
    //数据层2
    public class SellDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmSellView>();
            
            // Example: page = 1, size = 10 gives "page=1&pagesize=10&pnum=0".
            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
            Debug.LogError(args);

            string url = "shop/sell_log";

            SellDetail m = await WebUtil.Instance.RequestPost<SellDetail>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                // The max page from this response limits the later load-more calls.
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit =false;
            }
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmSellView>();

            // Stops at the last known page and still reports completion to the pull-to-load UI.
            if (vm.page >= vm.MaxPage)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }

                return;
            }

            // The page number is advanced before the request and is not reverted if the response
            // fails.
            vm.page++;

            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
            Debug.LogError(args);

            string url = "shop/sell_log";

            SellDetail m = await WebUtil.Instance.RequestPost<SellDetail>(url, ExternMethod.GetJsonArgs(args));

            if (m.success)
            {
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            // Keeps mTotalDataCount equal to the list size after each load-more.
            mTotalDataCount = mItemDataList.Count;

            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }
    }
    
    //数据层3
    public class LvDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmMyLevel>();

            string url = "useraddons/user_level";

            // The body is the empty string rather than converted args, and no max page is recorded
            // because this list is not paged.
            InfoLevel m = await WebUtil.Instance.RequestPost<InfoLevel>(url,"");
            if (m.success)
            {
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        /// <summary>
        /// Runs synchronously and adds nothing, so a pull to load more ends at once with the list
        /// unchanged.
        /// </summary>
        public override void DoLoadMoreDataSource()
        {
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
        }
    }
    
    //数据层4
    public class LogDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmDetails>();

            // Example: page = 2, size = 20 gives "page=2&pagesize=20&pnum=0"; the same args go to
            // both endpoints.
            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
            Debug.LogError("args:"+args);

            string url = "money/get_money_detail";

            // MONEY and DIAMOND choose different endpoints and titles. In refresh, the url keeps
            // its money-detail default when the type matches neither case.
            switch (vm.type)
            {
                case (int) WealthType.MONEY:
                    url = "money/get_money_detail";
                    vm.TxtTitle.Value = "余额明细";
                    break;
                case (int) WealthType.DIAMOND:
                    url = "shop/diamond_log";
                    vm.TxtTitle.Value = "钻石明细";
                    break;
            }

            InfoMoneyDetails m = await WebUtil.Instance.RequestPost<InfoMoneyDetails>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmDetails>();

            // Same guard as the other paging lists: at the last known page only the callback runs.
            if (vm.page >= vm.MaxPage)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }

                return;
            }

            vm.page++;
            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
            Debug.LogError(args);

            string url = "";

            // The endpoint is chosen again on every load-more from the current type, so the type
            // must not change between refresh and load-more.
            switch (vm.type)
            {
                case (int) WealthType.MONEY:
                    url = "money/get_money_detail";
                    vm.TxtTitle.Value = "余额明细";
                    break;
                case (int) WealthType.DIAMOND:
                    url = "shop/diamond_log";
                    vm.TxtTitle.Value = "钻石明细";
                    break;
            }

            InfoMoneyDetails m = await WebUtil.Instance.RequestPost<InfoMoneyDetails>(url, ExternMethod.GetJsonArgs(args));
       
            if (m.success)
            {
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            // Keeps mTotalDataCount equal to the list size after each load-more.
            mTotalDataCount = mItemDataList.Count;

            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}",
                mItemDataList.Count));
        }
    }
    
    //数据层5
    public class FriSearchDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            // The background object on the search panel is hidden at the start of every refresh.
            var ui = UIKit.GetPanel<UiFriendSearch>();
            ui.ContentBg.SetActive(false);
            var vm = VmCenter.GetVm<VmFriendSearch>();
            
            // The body is built as JSON by hand; like_name is written as a quoted, escaped JSON
            // string.
            string args = string.Format("{{\"like_name\":{0},\"page\":{1},\"pagesize\":{2}}}",
                Newtonsoft.Json.JsonConvert.ToString(vm.TxtSearch.Value) ,vm.page1, vm.size);
            Debug.Log(args);

            string url = "tribute/search_firend";
            // When IsLocal is false it queries the server with the search text; otherwise it shows
            // the rows already stored in vm.mFriSearchData.
            if (!vm.IsLocal)
            {
                // The body is already JSON, so it is posted as is instead of going through
                // ExternMethod.GetJsonArgs.
                FriendMyInvite m = await WebUtil.Instance.RequestPost<FriendMyInvite>(url, args);
                if (m.success)
                {
                    // Records the term that produced the rows now shown, which may differ from the
                    // live text in TxtSearch.
                    vm.TxtSearched.Value = vm.TxtSearch.Value;
                    // An empty result still counts as success: a toast is shown, and the response
                    // and max page are still stored.
                    if (m.data.list.Count == 0)
                    {
                        UiCenter.Instance.ShowToast("抱歉！暂无数据。");
                    }
                    DataMng.mFriendSearch = m;
                    vm.MaxPage1 = m.data.allpage;
                
                    for (int i = 0; i < m.data.list.Count; i++)
                    {
                        int tmpDataIndex = i + count;
                        m.data.list[i].mId = tmpDataIndex;
                        m.data.list[i].mChecked = false;
                        m.data.list[i].mIsExpand = false;
                        mItemDataList.Add(m.data.list[i]);
                    }
                }
                else
                {
                    ui.ContentBg.SetActive(false);
                    UiCenter.Instance.ShowToast("暂无数据，请稍后再试。");
                }
            }
            else
            {
                if (vm.mFriSearchData.Count >= 0)
                {
                    ui.ContentBg.SetActive(false);
                    // The local rows are given fresh ids from 0 and unchecked, unexpanded flags,
                    // then added to the scroll list.
                    for (int i = 0; i < vm.mFriSearchData.Count; i++)
                    {
                        int tmpDataIndex = i + count;
                        vm.mFriSearchData[i].mId = tmpDataIndex;
                        vm.mFriSearchData[i].mChecked = false;
                        vm.mFriSearchData[i].mIsExpand = false;
                        mItemDataList.Add(vm.mFriSearchData[i]);
                    }
                }
            }
            
            
            
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        /// <summary>
        /// Load-more always queries the server for the next page1, whatever IsLocal is set to.
        /// </summary>
        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmFriendSearch>();

            if (vm.page1 >= vm.MaxPage1)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }

                return;
            }

            vm.page1++;
            // The search text and page are sent again, so the next page follows whatever is in
            // TxtSearch at the time of the pull.
            string args = string.Format("{{\"like_name\":{0},\"page\":{1},\"pagesize\":{2}}}",
                Newtonsoft.Json.JsonConvert.ToString(vm.TxtSearch.Value) ,vm.page1, vm.size);
            string url = "tribute/search_firend";

            FriendMyInvite m  = await WebUtil.Instance.RequestPost<FriendMyInvite>(url,args);
            
            if (m.success)
            {
                vm.MaxPage1 = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            mTotalDataCount = mItemDataList.Count;

            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}",
                mItemDataList.Count));
        }
    }
    
    //数据层6
    public class FriRankDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmFriendShipRank>();
           
            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size,0);
            Debug.LogError(args);

            string url = "tribute/rank";
            
            //数据请求
            FriendTributeRank m = await WebUtil.Instance.RequestPost<FriendTributeRank>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                // Stored only on refresh; later pages are appended to the list but not written
                // back to DataMng.
                DataMng.mFriendTributeRank = m;
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }
            
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit =false;
            }
            
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmFriendShipRank>();

            // Stops at the last known page and still reports completion to the pull-to-load UI.
            if (vm.page >= vm.MaxPage)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }

                return;
            }

            vm.page++;

            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
            Debug.LogError(args);

            string url = "tribute/rank";
            
            //数据请求
            FriendTributeRank m = await WebUtil.Instance.RequestPost<FriendTributeRank>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                vm.MaxPage = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            mTotalDataCount = mItemDataList.Count;

            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }
    }
    
    //数据层7
    public class FriTributeDataMgr : ScrollDataMgr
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

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();

            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmFriendShipLog>();
           
            string args = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page2, vm.size,0);
            Debug.LogError(args);

            string url = "tribute/loglist";
            
            //数据请求
            InfoFriTributeLog m = await WebUtil.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(args));
            if (m.success)
            {
                // Only the refresh response is kept in DataMng; load-more pages are not.
                DataMng.mInfoFriTributeLog = m;
                vm.MaxPage2 = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }
            
            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit =false;
            }
            
            if (!mIsWaittingRefreshData && mOnRefreshFinished != null)
            {
                Action onRefreshFinished = mOnRefreshFinished;
                mOnRefreshFinished = null;
                onRefreshFinished();
            }
            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }

        public override async void DoLoadMoreDataSource()
        {
            int count = mItemDataList.Count;
            var vm = VmCenter.GetVm<VmFriendShipLog>();

            // At or beyond MaxPage2 nothing is requested, and the callback tells the UI loading is
            // over.
            if (vm.page2 >= vm.MaxPage2)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }

                return;
            }
            // page2 moves forward before the request and stays advanced even when the response
            // fails.
            vm.page2++;

            string args = string.Format("page={0}&pagesize={1}&pnum={2}",  vm.page2, vm.size,0);
            Debug.LogError(args);

            string url = "tribute/loglist";
            
            //数据请求
            InfoFriTributeLog m = await WebUtil.Instance.RequestPost<InfoFriTributeLog>(url,  ExternMethod.GetJsonArgs(args));
            
            if (m.success)
            {
                vm.MaxPage2 = m.data.allpage;
                for (int i = 0; i < m.data.list.Count; i++)
                {
                    int tmpDataIndex = i + count;
                    m.data.list[i].mId = tmpDataIndex;
                    m.data.list[i].mChecked = false;
                    m.data.list[i].mIsExpand = false;
                    mItemDataList.Add(m.data.list[i]);
                }
            }

            mTotalDataCount = mItemDataList.Count;

            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}",
                mItemDataList.Count));
        }
    }
    /// <summary>
    /// ScrollView的数据管理基类
    /// </summary>
    public class ScrollDataMgr :MonoBehaviour 
    {
        //为了优化及统一性,scrollview的ItemIndex都是从0开始的正整数
        //所以为了统一scrollview的Itemindex和 它里面的数据索引，这里的所有数据相关的接口，索引也是从0开始的正整数
        //这样scrollview的ItemIndex就可以直接当数据的索引
        protected List<ItemBase> mItemDataList = new List<ItemBase>();
        /// <summary>
        /// Set by RequestRefreshDataList; the subclass refresh clears it before invoking it, so it
        /// fires at most once per request.
        /// </summary>
        protected Action mOnRefreshFinished = null;
        /// <summary>
        /// Set by RequestLoadMoreDataList and invoked by every load-more outcome. The shown code
        /// never clears it.
        /// </summary>
        protected Action mOnLoadMoreFinished = null;
        /// <summary>
        /// Seconds left before a queued load-more runs; Update counts it down by Time.deltaTime.
        /// </summary>
        protected float mDataLoadLeftTime = 0;
        /// <summary>
        /// Seconds left before a queued refresh runs; counted down the same way.
        /// </summary>
        protected float mDataRefreshLeftTime = 0;
        protected int mLoadMoreCount = 1;
        [HideInInspector]
        protected int mTotalDataCount = 0;
        /// <summary>
        /// True between RequestRefreshDataList and the frame Update fires the refresh. The subclass
        /// refresh checks it so it does not fire a callback meant for a refresh still queued.
        /// </summary>
        protected bool mIsWaittingRefreshData = false;
        protected  bool mIsWaitLoadingMoreData=false;
        [HideInInspector]
        public  bool isInit=true;
        
     
        /// <summary>
        /// 取数据总数量
        /// </summary>
        public int TotalItemCount
        {
            // Counts the rows held right now, including local inserts and removals.
            get
            {
                return mItemDataList.Count;
            }
        }

        /// <summary>
        /// 请求加载更多数据，延时1秒后执行
        /// </summary>
        public void RequestLoadMoreDataList(int loadCount, Action onLoadMoreFinished)
        {
            // Only one load-more can be pending. Calling again before the delay ends restarts the
            // one-second wait and replaces the callback.
            this.mLoadMoreCount = loadCount;
            this.mDataLoadLeftTime = 1.0f;
            this.mOnLoadMoreFinished = onLoadMoreFinished;
            this.mIsWaitLoadingMoreData = true;
        }
        /// <summary>
        /// Both requests are delayed by counting down Time.deltaTime; the refresh callback is
        /// raised by DoRefreshDataSource once its async fetch has finished.
        /// </summary>
        public void Update()
        {
            // The refresh is checked before load-more, so if both expire in the same frame the
            // refresh starts first. Each flag is cleared before its method is called, so a request
            // made from within that method queues a new run. Example: at a steady 0.016 s per
            // frame, a 1.0 s delay fires on about the 63rd frame.
            if (this.mIsWaittingRefreshData)
            {
                this.mDataRefreshLeftTime -= Time.deltaTime;
                if (this.mDataRefreshLeftTime <= 0)
                {
                    this.mIsWaittingRefreshData = false;
                    this.DoRefreshDataSource();
                }
            }
            if (this.mIsWaitLoadingMoreData)
            {
                this.mDataLoadLeftTime -= Time.deltaTime;
                if (this.mDataLoadLeftTime <= 0)
                {
                    this.mIsWaitLoadingMoreData = false;
                    this.DoLoadMoreDataSource();
                }

            }
        }
        //Tips 理应重写
        public virtual void DoRefreshDataSource()
        {

        }
        //Tips 理应重写
        public virtual void DoLoadMoreDataSource()
        {
            
        }
        /// <summary>
        /// An index out of range returns null instead of throwing, so the scroll view can ask past
        /// the end of the data.
        /// </summary>
        public ItemBase GetItemDataByIndex(int index)
        {
            if (index < 0 || index >= this.mItemDataList.Count)
            {
                return null;
            }
            return this.mItemDataList[index];
        }

        /// <summary>
        /// A linear scan that returns the first row with this id, or null. After ExchangeData,
        /// InsertData or RemoveData an id no longer equals its index, so this lookup still finds
        /// the same row when the index lookup would not.
        /// </summary>
        public ItemBase GetItemDataById(int itemId)
        {
            int count = this.mItemDataList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (this.mItemDataList[i].mId == itemId)
                {
                    return this.mItemDataList[i];
                }
            }
            return null;
        }
        
        /// <summary>
        /// 请求刷新数据，延时1秒后执行
        /// </summary>
        public void RequestRefreshDataList(Action onReflushFinished)
        {
            // Same delayed pattern as load-more: the fetch starts in Update one second later, and
            // a second call restarts the wait and replaces the callback.
            this.mDataRefreshLeftTime = 1.0f;
            this.mOnRefreshFinished = onReflushFinished;
            this.mIsWaittingRefreshData = true;
        }
        /// <summary>
        /// Unlike RequestRefreshDataList, this refreshes at once with no delay. The subclass
        /// refresh does not write mTotalDataCount, so the value set here stays until the next
        /// load-more.
        /// </summary>
        public void SetDataTotalCount(int count)
        {
            this.mTotalDataCount = count;
            this.DoRefreshDataSource();
        }

        /// <summary>
        /// Swaps the two rows in place without touching their mId values. An index outside the list
        /// makes List throw ArgumentOutOfRangeException.
        /// </summary>
        public void ExchangeData(int index1, int index2)
        {
            ItemBase temp = this.mItemDataList[index1];
            ItemBase temp2 = this.mItemDataList[index2];
            this.mItemDataList[index1] = temp2;
            this.mItemDataList[index2] = temp;
        }
        /// <summary>
        /// Later rows shift down by one, so their indices and mIds stop matching.
        /// </summary>
        public void RemoveData(int index)
        {
            this.mItemDataList.RemoveAt(index);
        }
        /// <summary>
        /// Inserts without assigning an mId, so the caller must set one if GetItemDataById is used.
        /// </summary>
        public void InsertData(int index, ItemBase data)
        {
            this.mItemDataList.Insert(index, data);
        }
        public void CheckAllItem()
        {
            int count = this.mItemDataList.Count;
            for (int i = 0; i < count; ++i)
            {
                this.mItemDataList[i].mChecked = true;
            }
        }
        public void UnCheckAllItem()
        {
            int count = this.mItemDataList.Count;
            for (int i = 0; i < count; ++i)
            {
                this.mItemDataList[i].mChecked = false;
            }
        }
        /// <summary>
        /// Returns true only if at least one row was removed, judged by comparing the count before
        /// and after.
        /// </summary>
        public bool DeleteAllCheckedItem()
        {
            int oldCount = this.mItemDataList.Count;
            this.mItemDataList.RemoveAll((ItemBase it) => { return it.mChecked; });
            return (oldCount != this.mItemDataList.Count);

        }
    }

    

}
