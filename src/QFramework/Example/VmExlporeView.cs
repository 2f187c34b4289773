/*
 * View model for the exploration entry panel and its refill countdown. UpdateVm takes the counts,
 * shows free_num over explore_stock and the remaining video chances, and starts a countdown from
 * cooling_sec when free_num is below stock. mDelUpdataTips is the per-second tick. It shows the
 * remaining time and counts down by one. At zero it either grants one free try and restarts the
 * countdown, or, when stock is full, sets MyTimer to 0 and clears the text. Explore resets the
 * run's totals in DataMng and opens the draw view.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using CL;

namespace QFramework.Example
{
    public class VmExlporeView : VmBase
    {
        public ExlporeNumData mData;
        public VmBool GoTxtCD = new VmBool();
        public VmString TxtExlporeTimes = new VmString();
        public VmString TxtExlporeCD = new VmString();
        public VmString TxtRemainNum = new VmString();
        public VmBtn BtnExlpore = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmBtn BtnClose = new VmBtn();
        public VmFloat MyTimer = new VmFloat();
        public VmLong TimeRemain = new VmLong();

        public VmExlporeView()
        {
            BtnExlpore.DelOnBtn = () =>
            {
                Debug.Log("探索");
                BlackBg.Pop();
                // Every explore starts a new run at type 1 and level 1, with all three totals
                // zeroed. mExlporeAdsPos is set to 5, the value VmExlporeExit later passes to the
                // ad call.
                DataMng.Instance.mExlporeType = 1;
                DataMng.Instance.mExlporeLvCur = 1;
                DataMng.Instance.mExlporeCoin = 0;
                DataMng.Instance.mExlporeDiamond = 0;
                DataMng.Instance.mExlporeProsperity = 0;
                DataMng.Instance.mExlporeAdsPos = 5;
                UiCenter.Instance.ShowExlporeDrawView();
                UIKit.GetPanel<UiExlporeDrawView>().ShowIn();
                BtnExlpore.SetEnable();

                AudioManager.Instance.PlayOutsideEffect(AudioManager.AudioType.BgmExplore);
            };
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
                // This handler sets Interactable directly, where the other handlers call
                // SetEnable.
                BtnClose.Interactable.Value = true;
                TypeEventSystem.Send<EventEndTanXian>();
            };
        }

        public void UpdateVm(ExlporeNumData data)
        {
            mData = data;
            TxtExlporeTimes.Value = string.Format("{0}/{1}", data.free_num, data.explore_stock);
            TxtRemainNum.Value = string.Format("今日还剩<color=#9400D3>+{0}</color>次机会", data.video_num);
            // When free_num already equals or exceeds explore_stock, MyTimer and TimeRemain keep
            // whatever values they had before.
            if (data.free_num < data.explore_stock)
            {
                MyTimer.Value = 1;
                TimeRemain.Value = data.cooling_sec;
            }
        }
        public void mDelUpdataTips()
        {
            GoTxtCD.Value = true;
            // The text shows the value before the decrement. With TimeRemain at 3, the ticks show
            // 3, 2 and 1, and the third tick brings it to 0 and enters the branch below.
            TxtExlporeCD.Value = CLMath.GetSpanTime(TimeRemain.Value) + "后+1";
            TimeRemain.Value -= 1;
            if (TimeRemain.Value <= 0)
            {
                Debug.Log(TimeRemain.Value);
                Debug.Log(mData.free_num);
                Debug.Log(mData.explore_stock);
                // Example: with free 2 and stock 3 at zero, the text becomes 3/3 and the countdown
                // restarts from cooling_sec. The next time it reaches zero, the else branch stops
                // the timer.
                if (mData.free_num < mData.explore_stock)
                {
                    mData.free_num++;
                    TimeRemain.Value = mData.cooling_sec;
                    TxtExlporeTimes.Value = string.Format("{0}/{1}", mData.free_num, mData.explore_stock);

                }
                else
                {
                    // GoTxtCD stays true; only the countdown text is cleared.
                    MyTimer.Value = 0;
                    TxtExlporeCD.Value = "";
                }
            }
        }
    }
}
