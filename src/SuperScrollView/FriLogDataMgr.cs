/*
 * Fills a paged scroll list from the "tribute/log" endpoint, with its paging state (page1,
 * MaxPage1, size) held in the same VmFriendShipLog view model type that FriDateTribDataMgr reads
 * through page3. DoRefreshDataSource, started from Start through Init, replaces the list with the
 * page that page1 names. DoLoadMoreDataSource steps page1 forward and appends, reporting back
 * through mOnLoadMoreFinished.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
namespace SuperScrollView
{
    public class FriLogDataMgr : ScrollDataMgr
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
            //这里要写唯一数据 不能重复
            mItemDataList.Clear(); int existCount = mItemDataList.Count;

            VmFriendShipLog vm = VmCenter.GetVm<VmFriendShipLog>();
            string url = "tribute/log";
            string args = $"page={vm.page1}&pagesize={vm.size}&pnum={0}";
            Debug.LogError(args);
            var info = await WebUtil.Instance.RequestPost<FriendTributeLog>(url, ExternMethod.GetJsonArgs(args));
            if (info.success)
            {
                // Only the refresh path stores the whole response in DataMng; load-more pages are
                // appended to the list but not cached there.
                DataMng.mFriendTributeLog = info;
                vm.MaxPage1 = info.data.allpage;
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

        public override async void DoLoadMoreDataSource()
        {
            //这里要写唯一数据 不能重复
            int existCount = mItemDataList.Count;

            VmFriendShipLog vm = VmCenter.GetVm<VmFriendShipLog>();
            // With page1 = 4 and MaxPage1 = 4 this returns at once after firing the callback, so
            // the loading tip still closes. Otherwise, for example with page1 = 3, page1 becomes 4
            // before the query is built from it.
            if (vm.page1 >= vm.MaxPage1)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page1++;

            string url = "tribute/log";
            string args = $"page={vm.page1}&pagesize={vm.size}&pnum={0}";
            Debug.LogError(args);
            var info = await WebUtil.Instance.RequestPost<FriendTributeLog>(url, ExternMethod.GetJsonArgs(args));
            if (info.success)
            {
                vm.MaxPage1 = info.data.allpage;
                for (int i = 0; i < info.data.list.Count; i++)
                {
                    // Ids continue from the count taken before the request: with 20 items listed,
                    // entry 0 of this page gets id 20.
                    int id = i + existCount; //这里要写唯一数据 不能重复
                    info.data.list[i].mId = id;
                    info.data.list[i].mChecked = false;
                    info.data.list[i].mIsExpand = false;
                    mItemDataList.Add(info.data.list[i]);
                }
            }
            // This is set on both success and failure, before the completion callback runs.
            mTotalDataCount = mItemDataList.Count;
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
            Debug.Log(">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = " + mItemDataList.Count);
        }
    }
}
