/*
 * Drives the lucky wheel panel's flow. ShowUi opens the panel, fetches the prize list from
 * lottery/index when DataLuckWheel.NeedUpdate is set, and sums the prize weights. ShowBtn then
 * sets the go button's behavior from the ticket count, extra-attempt count and first-time flag. A
 * click with tickets picks a prize by weight, and SetResultID turns its list index into a RollOne
 * sector for the view to spin. When the spin ends the view calls ShowDlgResult, which shows the
 * reward dialog and may start a cooldown. mDelUpdataTips is the per-second tick that runs while
 * MyTimer is positive.
 */
using CL;
using UnityEngine;
using DG.Tweening;

namespace QFramework.Example
{
    public class VmLuckyWheelView : VmBase
    {
        /// <summary>
        /// Sum of all prize probability weights, set in ShowUi after a successful fetch; it stays 0
        /// until then.
        /// </summary>
        private int SumWeight;
        /// <summary>
        /// Set in SetResultID to 360 minus 45 times the sector, 0 for the first slot, or 180 when
        /// no case matches.
        /// </summary>
        private float OnEnd;
        public VmBool ShowCloseTip = new VmBool(true);
        public VmString TxtNum = new VmString();
        public VmString TxtTip = new VmString();
        public VmBtn BtnAdd = new VmBtn();
        public VmBtn BtnGo = new VmBtn();
        public VmBtn BtnBlackBg = new VmBtn();
        public VmList mList = new VmList();
        public VmBool GoBtnEmpty = new VmBool(false);
        public VmVec3 mVec3 = new VmVec3();
        public VmString TxtGoCD = new VmString();
        public VmFloat MyTimer = new VmFloat();
        public VmString TxtGoCDTip = new VmString();
        public VmBool GoImage = new VmBool();
        public VmBool ShowTxtTipTom = new VmBool();



        /// <summary>
        /// Starts at -1, which the view's RollOne setter ignores, so nothing spins when the binding
        /// is first applied.
        /// </summary>
        public VmInt RollOne=new VmInt(-1);
        public VmLuckyWheelView()
        {
            BtnBlackBg.DelOnBtn = () =>
            {
                // Only when apple login is off does a background tap close the panel and show an
                // ad; otherwise the tap does nothing.
                if (!DataMng.mGlobalParams.data.is_apple_login)
                {
                    BtnBlackBg.SetEnable(true);
                    HideUi();
                    AdsMgr.Instance.ShowMustClose(1);
                }
            };

        }
        /// <summary>
        /// Before TimeStartLotteryAdd, this keeps go disabled, shows the remaining time, sets
        /// HomeWheelIsRoll to 1 and zeroes the main game's timer. Once that time has passed it
        /// re-enables go, clears the texts, sets HomeWheelIsRoll to 0 and sets the main timer to 1.
        /// </summary>
        public void mDelUpdataTips()
        {
            if (CLMath.GetUnixTime() < DataMng.mUserData.TimeStartLotteryAdd)
            {
                BtnGo.SetEnable(false);
                TxtGoCD.Value = CLMath.GetSpanTimeByEnd(DataMng.mUserData.TimeStartLotteryAdd);
                DataMng.Instance.HomeWheelIsRoll = 1;
                VmCenter.GetVm<VmNewGameMain>().MyTimer.Value = 0;

            }
            else
            {
                BtnGo.SetEnable(true);
                GoImage.Value = true;
                TxtGoCDTip.Value = "";
                TxtGoCD.Value = "";
                // Setting MyTimer to 0 makes the view cancel UpdateTiemr, so the tick stops
                // itself.
                MyTimer.Value = 0;
                DataMng.Instance.HomeWheelIsRoll = 0;

                VmCenter.GetVm<VmNewGameMain>().MyTimer.Value = 1;
            }
        }

        /// <summary>
        /// 根据结果转到对应的位置
        /// </summary>
        public void SetResultID(ItemLuckWheel data)
        {
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.EffectLottery, 1, false);

            var id = data.id;
            OnEnd = 180;

            // List index 0 maps to RollOne 0, and index k from 1 to 7 maps to 8 - k, so the list
            // runs opposite to the spin. Example: index 2 gives rr 3 and RollOne 6, and the wheel
            // stops at -270 modulo 360 = 90, which equals OnEnd. An index outside 0 to 7 matches
            // no case and leaves RollOne unchanged.
            int re = DataMng.DataLuckWheel.data.GetListIndexByID(id);
            int rr = re + 1;//因为list是从0开始，导致加一计数问题
            switch (rr)
            {

                case 1://1
                    RollOne.Value = 0;
                    OnEnd = 0;

                    break;

                case 2://2
                    RollOne.Value = 7;
                    OnEnd = 360.0f - 45.0f * 7.0f;
                    break;

                case 3://3
                    RollOne.Value = 6;
                    OnEnd = 360.0f - 45.0f * 6.0f;
                    break;

                case 4://4
                    RollOne.Value = 5;
                    OnEnd = 360.0f - 45.0f * 5.0f;
                    break;
                case 5://5
                    RollOne.Value = 4;
                    OnEnd = 360.0f - 45.0f * 4.0f;
                    break;

                case 6://6
                    RollOne.Value = 3;

                    OnEnd =360- 45 * 3;

                    break;
                case 7://7
                    RollOne.Value = 2;

                    OnEnd = 360 - 45 * 2;
                    break;
                case 8://8
                    RollOne.Value = 1;

                    OnEnd =360- 45 * 1;
                    break;

            }
        }
        public void ShowDlgResult()
        {
            // This runs when VmDlgGet invokes it. A cooldown starts only when no tickets are left
            // and the first-time flag is off. The one-stage wait applies while videos_number minus
            // NumLotteryAdd is below show_space_time, otherwise the two-stage wait. Example: 5 and
            // 4 give 1; with show_space_time 3, one_stage_space_time is used.
            CallBack mCallBack = () =>
            {
                if (DataMng.mUserData.NumLotteryTurntable <= 0 && !DataMng.mUserData.FirstLotteryAdd)
                {
                    var data = DataMng.Instance.HomeIndex.data.lottery;
                    if ((data.videos_number - DataMng.mUserData.NumLotteryAdd) < data.show_space_time)
                    {
                        DataMng.mUserData.TimeStartLotteryAdd = CLMath.GetUnixTime() + data.one_stage_space_time;
                    }
                    else
                    {
                        DataMng.mUserData.TimeStartLotteryAdd = CLMath.GetUnixTime() + data.two_stage_space_time;

                    }
                }
                VmCenter.GetVm<VmLuckyWheelView>().ShowBtn();
                BlackBg.Pop();

            };

            VmCenter.GetVm<VmDlgGet>().ShowUi(DataMng.LuckWheelDrawResult.sign, DataMng.LuckWheelDrawResult.num,
                1, mCallBack);
            GoBtnEmpty.Value = false;
        }
        /// <summary>
        /// The method is async void, so the caller returns at the first await. The panel opens
        /// before the fetch, and ShowBtn runs after it. If the fetch fails, NeedUpdate stays set
        /// and go ends up disabled.
        /// </summary>
        public async  void ShowUi(UILevel level)
        {
            UIKit.OpenPanel<UiLuckyWheelView>(level);




            if (DataMng.DataLuckWheel.NeedUpdate)
            {
                var data = await WebUtil.ReqPost<LuckWheel>("lottery/index");
                if (data.success)
                {
                    DataMng.DataLuckWheel= data;

                    DataMng.DataLuckWheel.NeedUpdate = false;

                    // Fills the bound list with one VmItemLuckWheel per prize.
                    mList.SetListItem<ItemLuckWheel, VmItemLuckWheel>(data.data.list);

                    TxtTip.Value =
                        $"消耗完后每天凌晨赠送{DataMng.Instance.HomeIndex.data.lottery.lottery_number}次机会";
                    
   
                    // Reset before summing so a later fetch does not add onto the old total.
                    SumWeight = 0;
                    foreach (var item in data.data.list)
                    {
                        SumWeight += item.probability;
                    }
                }

            }
            ShowBtn();
            
            if (DataMng.DataLuckWheel.NeedUpdate)
            {
                BtnGo.SetEnable(false);
            }

        }

        /// <summary>
        /// 界面上的东西，包括转盘券数量和按钮状态
        /// </summary>
        public void ShowBtn()
        {
            // Every indicator is reset first, so each branch below only turns on what applies.
            TxtNum.Value = $"X{DataMng.mUserData.NumLotteryTurntable}";
            ShowTxtTipTom.Value = false;
            GoImage.Value = false;
            TxtGoCD.Value = "";
            TxtGoCDTip.Value = "";
            if (DataMng.mUserData.NumLotteryTurntable > 0)
            {
                GoImage.Value = true;
                // The click handler is replaced on every ShowBtn call, so it always matches the
                // current counts.
                BtnGo.SetEnable(true);

                //抽奖转盘按钮这一块
                BtnGo.DelOnBtn = () =>
                {
                    Debug.Log("抽奖");
                    GoBtnEmpty.Value = true;

                    // The ticket is spent locally before the draw and the spin.
                    DataMng.mUserData.NumLotteryTurntable--;
                    TxtNum.Value = $"X{DataMng.mUserData.NumLotteryTurntable}";





                    // Draws from 0 up to but not including SumWeight and takes the first prize
                    // whose running total exceeds the draw. Example: weights 10, 30, 60 with
                    // result 25 pass 10, then reach 40 > 25, so the second prize is chosen.
                    var result = Random.Range(0, SumWeight);
                    var currentWeight = 0;
                    for (int i = 0; i < DataMng.DataLuckWheel.data.list.Count; i++)
                    {
                        currentWeight += DataMng.DataLuckWheel.data.list[i].probability;
                        if (result < currentWeight)
                        {
                            DataMng.LuckWheelDrawResult = DataMng.DataLuckWheel.data.list[i];

                            SetResultID(DataMng.LuckWheelDrawResult);
                            return;


                        }

                    }
                };




            }
            else
            {
                // With no tickets but extra attempts left, go opens the tip panel. The first time
                // it is enabled at once; otherwise it is disabled and MyTimer starts, so
                // mDelUpdataTips re-enables it when the cooldown ends.
                if (DataMng.mUserData.NumLotteryAdd > 0)
                {
                    if (DataMng.mUserData.FirstLotteryAdd)
                    {
                        GoImage.Value = true;
                        BtnGo.SetEnable(true);
                    }
                    else
                    {
                        BtnGo.SetEnable(false);
                        TxtGoCDTip.Value = "请等待";
                        MyTimer.Value = 1;

                    }


                    BtnGo.DelOnBtn = () =>
                    {
                        BtnGo.SetEnable(true);
                        UiCenter.Instance.ShowLuckWheelTip(DataMng.Instance.MyLuckWheelData);
                    };
                }
                else
                {
                    // With no tickets and no extra attempts, a tip is shown and go only shows a
                    // toast.
                    ShowTxtTipTom.Value = true;

                    BtnGo.DelOnBtn = () =>
                    {
                        UiCenter.Instance.ShowToast("明日再来");
                    };

                }
            }
           
        }


        public void HideUi()
        {
            UIKit.HidePanel<UiLuckyWheelView>();

        }

    }
}
