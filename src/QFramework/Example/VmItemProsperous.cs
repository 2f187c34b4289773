/*
 * Drives one prosperity task row as a small state machine over the task's cooldown counter, which
 * is stored per user and task in DataMng local values. SetItem restores the counter and picks a
 * state: all runs finished, ready to start, counting down, or ready to claim. Starting sets a
 * shared in-progress flag, starts the row's one-second timer and schedules an ad. Each tick calls
 * mDelUpdataTips, which counts up and saves the counter until it reaches space_time, then re-runs
 * SetItem. Claiming shows a reward ad whose callback clears the flags and updates the shared task
 * list.
 */
using CL;

namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
    using Loxodon.Framework.Binding;

    [Serializable]
	public class VmItemProsperous: VmBase
	{
		public VmString Icon = new VmString();
        public VmString TxtType = new VmString();
        public VmFloat Bar = new VmFloat();
        public VmString TxtCD = new VmString();
        public VmString AddNum = new VmString();
        public VmBtn BtnCD = new VmBtn();
        public VmBtn BtnGet = new VmBtn();
        public VmBool GoBtnCD = new VmBool();
        public VmBool IsMainten = new VmBool();
        public VmBool GoBtnGet = new VmBool();
        public VmFloat MyTimer = new VmFloat();
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemProsperous;
            Icon.Value = item.thumb;
            TxtType.Value = item.title;
            AddNum.Value = string.Format("+{0}", item.reward);
            // The counter is kept under UserID + task + id, so it outlives the row and is read
            // before any state is chosen.
            item.CD_Cur = DataMng.Instance.GetLocalVal(DataMng.UserID + "task" + item.id);
            // A task whose finish_num equals task_num is done: the text shows 已维护, the maintained
            // icon appears and both buttons are disabled, and the early return skips the cooldown
            // checks.
            if (item.task_num == item.finish_num)
            {
                TxtCD.Value = "已维护";
                IsMainten.Value = true;
                GoBtnCD.Value = true;
                GoBtnGet.Value = false;
                BtnCD.SetEnable(false);
                BtnGet.SetEnable(false);
                return;
            }
            // A counter of 0 means not started; it is tested before the range checks, so it wins
            // even when space_time is 0.
            if (item.CD_Cur == 0)
            {
                TxtCD.Value = "去完成";
                IsMainten.Value = false;
                GoBtnCD.Value = true;
                BtnCD.SetEnable(true);
                GoBtnGet.Value = false;
                BtnGet.SetEnable(false);
                // The ProsperousIsCanClick flag is keyed only by user, so it is shared by every
                // task row. While it is 1, a click only shows a toast naming the stored task title
                // and re-enables the button. This file sets the flag back to 0 in the claim
                // callback.
                BtnCD.DelOnBtn = () =>
                {
                    //已经在视频广告界面
                    if (DataMng.Instance.GetLocalVal(DataMng.UserID + "ProsperousIsCanClick") == 1)
                    {
                        UiCenter.Instance.ShowToast("请等待" + DataMng.Instance.GetLocalStr(DataMng.UserID + "ProsperousType") + "完成");
                        BtnCD.SetEnable(true);
                        return;
                    }

                    // The flag and title are stored before the button is disabled, so another
                    // row's click sees the flag at once.
                    DataMng.Instance.SetLocalVal(DataMng.UserID + "ProsperousIsCanClick", "1");
                    DataMng.Instance.SetLocalStr(DataMng.UserID + "ProsperousType", item.title);

                    BtnCD.SetEnable(false);

                    // Setting MyTimer starts the row's one-second ticks. The ad is scheduled with
                    // SecAfterGo multiplied by 1000 as the AddSchedule delay.
                    MyTimer.Value = 1;
                    //计时不好做  改用倒计时
                    TimeUtil.Instance.AddSchedule(() =>
                    {
                        AdsMgr.Instance.ShowMustClose(8);
                    }, DataMng.mGlobalParams.data.SecAfterGo * 1000);
                };
            }
            else if (item.CD_Cur < item.space_time)
            {
                // Counting-down state, with the counter nonzero and below space_time. The home red
                // point is hidden and saved as 0 and the timer restarts. The CD button stays
                // visible but disabled while ticks fill in its text.
                VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = false;
                DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "0");
                MyTimer.Value = 1;
                GoBtnCD.Value = true;
                IsMainten.Value = false;
                BtnCD.SetEnable(false);
                GoBtnGet.Value = false;
                BtnGet.SetEnable(false);
            }
            else if (item.CD_Cur >= item.space_time)
            {
                // Ready-to-claim state, with the counter at or past space_time. The red point is
                // shown and saved as 1, and the CD button gives way to an enabled claim button.
                VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = true;
                DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "1");
                GoBtnCD.Value = false;
                BtnCD.SetEnable(false);
                GoBtnGet.Value = true;
                BtnGet.SetEnable(true);
                BtnGet.DelOnBtn = () =>
                {
                    // Everything below runs in the callback handed to ShowAdsForReward, together
                    // with the ad id and BtnGet; the id the callback receives is passed on to the
                    // popup.
                    AdsMgr.Instance.ShowAdsForReward(item.ads_id, (id) =>
                    {
                        //主页面红点移除
                        DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "0");
                        DataMng.Instance.SetLocalVal(DataMng.UserID + "ProsperousIsCanClick", "0");
                        VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = false;
                        //领取繁荣之力增加显示
                        VmCenter.GetVm<VmProsperousAddSuccedTip>().ShowProsperousAddSuccedTip(item.reward);
                        // The first entry in the shared DataMng.mProsperous list with this id gets
                        // one more finished run and its counter reset; after that, the task list
                        // view model and the popup are refreshed.
                        for (int i = 0; i < DataMng.mProsperous.data.Count; i++)
                        {
                            if (DataMng.mProsperous.data[i].id == item.id)
                            {
                                DataMng.mProsperous.data[i].finish_num++;
                                DataMng.mProsperous.data[i].CD_Cur = 0;
                                DataMng.Instance.SetLocalVal(DataMng.UserID + "task" + item.id, item.CD_Cur.ToString());
                                break;
                            }
                        }
                        //更新每条后的红点
                        VmCenter.GetVm<VmProsperousAdd>().UpdateVm(DataMng.mProsperous);
                        
                        //繁荣之力增加弹窗
                        UiCenter.Instance.ProsperousAddSuccedTip(BtnGet, mItem as ItemProsperous, id);
                    }, BtnGet);
                };
            }
        }

        /// <summary>
        /// Tick handler reached through the row's bound mDelTime event. Below space_time it shows
        /// the remaining time, then adds one and saves the counter. With space_time 60 and counter
        /// 58, it shows the span of 2 and saves 59, then shows the span of 1 and saves 60. The next
        /// tick stops the timer and calls SetItem, which reloads the saved counter and lands in the
        /// ready-to-claim state.
        /// </summary>
        public void mDelUpdataTips()
        {
            var item = mItem as ItemProsperous;
            if (item.CD_Cur < item.space_time)
            {
                TxtCD.Value = CLMath.GetSpanTime(item.space_time - item.CD_Cur);
                item.CD_Cur++;
                DataMng.Instance.SetLocalVal(DataMng.UserID + "task" + item.id, item.CD_Cur.ToString());
            }
            else
            {
                MyTimer.Value = 0;
                SetItem(item);
            }
        }
    }

}
