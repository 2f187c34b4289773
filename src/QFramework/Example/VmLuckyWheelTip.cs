/*
 * Holds the tip panel's state. Close re-enables its button and pops the black background. Watch
 * shows a rewarded ad, and in the reward callback it grants tickets, refreshes the wheel view and
 * reports the reward to the server.
 */
using QFramework;
namespace QFramework.Example
{
    public class VmLuckyWheelTip : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmString TxtTip = new VmString();

        public VmLuckyWheelTip()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable(true);
                BlackBg.Pop();

            };
            BtnWatch.DelOnBtn = () =>
            {
                // The lambda runs only when the ad code calls back. It adds the configured ticket
                // count, uses up one extra attempt, clears the first-time flag, shows a toast,
                // then pops the background and calls ShowBtn before sending the request.
                AdsMgr.Instance.ShowAdsForReward(14, (id) =>
                {
                    //====界面相关====
                    DataMng.mUserData.NumLotteryTurntable += DataMng.Instance.HomeIndex.data.lottery.watch_videos_lottery_number;
                    DataMng.mUserData.NumLotteryAdd--;
                    DataMng.mUserData.FirstLotteryAdd = false;
                    string StrContent = $"获得转盘券X{DataMng.DataLuckWheel.data.watch_videos_lottery_number}";
                    UiCenter.Instance.ShowToast(StrContent);
                    //====逻辑相关=====
                    BlackBg.Pop();
                    VmCenter.GetVm<VmLuckyWheelView>().ShowBtn();
                    WebCenter.ReqLuckWheelAdd(BtnWatch, id);
                }, BtnWatch);
            };
        }
    }
}
