/*
 * Acts as the view-model for the main game screen: its public Vm fields are bindable values that
 * the UiNewGameMain panel and other code read and write, and its constructor attaches a handler to
 * each button. Game state does not live here but in DataMng (user data, home index data and global
 * parameters), so every handler and refresh method reads those values and, for coins, prosperity
 * and ad counters, changes them. ShowGameMain opens the panel and sets the first values,
 * ShowOnEnter and ShowProsperity decide which features are visible, and the mDel… methods refresh
 * the wheel, double-time, coin-claim and gift widgets each time they are called. The free-coin
 * widget is a three-state machine driven by a claim count and a next-claim Unix time.
 */
using BizModel;
using DG.Tweening;
using Newtonsoft.Json;
using QFramework;
using System;
using CL;
using UnityEngine;
using UnityEngine.UI;
using UnityGameFramework.Runtime;
using Random = UnityEngine.Random;

namespace QFramework.Example
{
    /// <summary>
    /// Most fields below are plain bound values; several VmBool fields such as OnBtnEnter and
    /// OnBtnCancel are flipped rather than set, so every press changes their value.
    /// </summary>
    public class VmNewGameMain : VmBase
    {
        public long waitCdTime=0;//礼品刷新cd
        #region ViewData
        //顶部
        public VmString HeadIcon = new VmString();
        public VmString TxtCoin = new VmString();
        public VmString TxtSpeed = new VmString();
        public VmString TxtJewel = new VmString();
        public VmString TxtDoubleTime = new VmString();
        public VmString TxtProsperity = new VmString();
        public VmString TxtUpProsperity = new VmString();
        public VmString TxtPublicityNum = new VmString();
        public VmFloat PrgProsperity = new VmFloat();

        //侧边
        public VmBtnOpenCollider BtnRank = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnLuckyWheel = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnPrograssRule = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnAddProsperous = new VmBtnOpenCollider();
        public VmAdjustBtn BtnConsume = new VmAdjustBtn();
        public VmAdjustBtn BtnConsumeCancel = new VmAdjustBtn();
        public VmBool IsPressConsume = new VmBool(false);
        public VmBtnOpenCollider BtnPublicity = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnDouble = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnSell = new VmBtnOpenCollider();
        public VmBtnOpenCollider BtnWerehouse = new VmBtnOpenCollider();

        //加速
        public VmAdjustBtn BtnAddSpeedOn = new VmAdjustBtn();
        public VmAdjustBtn BtnAddSpeedCancel = new VmAdjustBtn();
        public VmBtnOpenCollider BtnDiamondDetail = new VmBtnOpenCollider();
        //限时活动
        public VmString ImgActivite = new VmString();
        public VmBtnOpenCollider BtnLimitActivitie = new VmBtnOpenCollider();
        public VmBool IsShowActivite = new VmBool(false);
        public VmBool IsShowGift = new VmBool(false);
        public VmAdjustBtn BtnGift = new VmAdjustBtn();
        public VmFloat MyGiftCdTime = new VmFloat();
        //显示内部参数
        public VmFloat AddSpeedPerIn100 = new VmFloat() ;
        public VmVec3 AddSpeedArrowAngle = new VmVec3(0, 0, 90);
        public VmBool OnBtnEnter = new VmBool();
        public VmBool OnBtnCancel = new VmBool();
        public VmBool DigitalAnimation = new VmBool();
        public VmBool PlayPubility = new VmBool(false);
        public VmBool PlayGetCoin = new VmBool(false);

        public VmVec3 WheelVec3 = new VmVec3();

        public VmBool OnJumpCoin = new VmBool(false);//金币飞出
        public VmBool GoShowOnVerify = new VmBool();
        public VmBool GoShowOnGreenHand = new VmBool(false);
        public VmBool GoShowNormal = new VmBool(false);
        public VmString TxtCountRent = new VmString();
        public VmBool ShowRedPoint = new VmBool();

        //进度刷新
        public VmFloat MyTimer = new VmFloat();
        public VmFloat MyTimerGetCoin = new VmFloat();

        public VmAdjustBtn BtnGetCoin = new VmAdjustBtn();
        public VmAdjustBtn BtnGetCoinTime = new VmAdjustBtn();
        public VmBool ShowBtnGetCoinTime = new VmBool();
        public VmFloat MyTimerDoubleTime = new VmFloat();
        public VmAdjustBtn BtnGetCoinNo = new VmAdjustBtn();
        public VmBool ShowGetCoinNo = new VmBool();
        public VmBool ShowGetCoin = new VmBool();

        public VmString TxtGetCoin = new VmString();
        public VmInt GetCoinType = new VmInt(0);//领取类型 时间 免费 无   
        public VmBool GoBtnRank = new VmBool();
        public VmBool GoBtnLuckyWheel = new VmBool();
        public VmBool GoBtnGetCoin = new VmBool();
        public VmBool GoAddSpeed = new VmBool();
        public VmBool GoBtnPublicity = new VmBool();
        public VmBool GoBtnDouble = new VmBool();
        public VmBool GoTargetBooth = new VmBool();
        public VmBool FlyBtn = new VmBool();
        public VmBool FlyBoothTips = new VmBool();
        public VmBool EffectProsperous = new VmBool();
        public VmBool BtnChange = new VmBool(true);

         public VmBtnOpenCollider BtnSignin = new VmBtnOpenCollider();
        public VmBool IsShowSignin = new VmBool();
        public VmBool IsTodaySignin = new VmBool();
        public VmBool IsTodaySignSucc = new VmBool();
        public VmBool PlayAnimBtnSign = new VmBool(false);
        //新手
        public VmBool GoBgNewHand = new VmBool(false);
        public VmBool GoHand = new VmBool(false);
        #endregion

        /// <summary>
        /// Unix time at which the next free-coin claim opens, copied from TimeStartGetCoin when the
        /// countdown state is entered and used to format TxtGetCoin.
        /// </summary>
        public long TimeGetCoin = 0;
        /// <summary>
        /// Set after the first speed-up press made while AddSpeedPerIn100 is negative, so the
        /// cancel and ad request run once; it is cleared only by a press made when the value is
        /// zero or above.
        /// </summary>
        private bool HasTipsOnAddSpeed;
        public VmNewGameMain()
        {
            // Hides the gift icon before opening the gift web page, which is built from
            // WebUtil.domain and the user id as token.
            BtnGift.DelOnBtn = () =>
            {
                Debug.Log("神秘礼品");
                IsShowGift.Value = false;
                Navigation.Push<UiWebPage>(UILevel.PopUI, new UiWebPageData
                {
                    urlOrHtml = UiWebPageData.UrlOrHtml.GetUrl,
                    title = "神秘礼品",
                    strUrl = WebUtil.domain + "index/activity/gift?token=" + DataMng.UserID
                });
            };
            BtnRank.DelOnBtn = () =>
            {
                BtnRank.SetEnable(true);
                UiCenter.Ins.ShowRank();
            };
            // A claim needs a remaining daily count; the coin grant, the count decrement and the
            // new wait time are applied only inside the rewarded-ad callback, so closing the ad
            // without a reward changes nothing.
            BtnGetCoin.DelOnBtn = () =>
            {
                if (DataMng.mUserData.NumGetCoin > 0)
                {
                    AdsMgr.Instance.ShowAdsForReward(Youmi_Id.領取免费见面礼, (id) =>
                    {
                        UiCenter.Ins.ReqGetCoin(BtnGetCoin, id);
                        VmCenter.GetVm<VmGetCoinTip>().ShowGetCoinTip(DataMng.Instance.HomeIndex.data.coin_data.add_coin);

                        DataMng.mUserData.NumGetCoin--;
                        // Starts the cooldown: with coin_space_time 300, the next claim opens 300
                        // seconds from now, so the ShowBtnGetCoin call below sees a future time
                        // and switches the widget to the countdown state.
                        DataMng.mUserData.TimeStartGetCoin = CLMath.GetUnixTime() + DataMng.Instance.HomeIndex.data.coin_data.coin_space_time;
                        ShowBtnGetCoin();
                    }, BtnGetCoin, null);
                }
                else
                {
                    BtnGetCoin.SetEnable(true);
                    UiCenter.Ins.ShowToast("次数已达到上限，明天再试。");
                }
            };
            BtnGetCoinNo.DelOnBtn = () =>
            {
                Debug.Log("明日再来");
            };
            BtnGetCoinTime.DelOnBtn = () =>
            {
                Debug.Log("领金币倒计时");
            };
            BtnLuckyWheel.DelOnBtn = () =>
             {
                 Debug.Log("BtnLuckyWheel");
                 VmCenter.GetVm<VmLuckyWheelView>().ShowUi(UILevel.PopUI);
                 BtnLuckyWheel.SetEnable(true);
             };
            BtnPrograssRule.DelOnBtn = () =>
            {
                Debug.Log("BtnPrograssRule");
                VmCenter.GetVm<VmProsperousRule>().ShowProsperousRule();
                BtnPrograssRule.Interactable.Value = true;
            };
            BtnAddProsperous.DelOnBtn = () =>
            {
                Debug.Log("BtnAddProsperous");
                UiCenter.Ins.ShowProsperousAdd();
                BtnAddProsperous.SetEnable(true);
            };
            // Sound is off for this button because PlayAddProperouSound plays the click itself.
            BtnConsume.isPlaySound = false;
            BtnConsume.DelOnBtn = () =>
            {
                VmCenter.GetVm<VmNewGameMain>().GoHand.Value = false;

                // IsPressConsume is set by PlayAddProperouSound and cleared only by
                // BtnConsumeCancel, so each press is handled once until the cancel handler runs;
                // GoHand is still hidden above even when the press is ignored.
                if (IsPressConsume.Value) return;

                Debug.Log("BtnConsume");
                BtnConsume.SetEnable(true);


                // Novice steps 6 and 8 point at this button, so pressing it closes the matching
                // guide step.
                if (6 == DataMng.mUserData.StepCurNovice)
                    VmCenter.GetVm<VmNewGuide>().HideStep05();
                if (8 == DataMng.mUserData.StepCurNovice)
                    VmCenter.GetVm<VmNewGuide>().HideStep06();

                // In this branch prosperity is bought for coins with no rand_num limit and no
                // follow-up snack or tips dialog.
                if (DataMng.mGlobalParams.data.is_apple_login)//审核版本增加人气没有回馈
                {
                    if (DataMng.mUserData.Coin < DataMng.Instance.CostAddProsperity)
                    {
                        BtnChange.Value = false;
                        UiCenter.Ins.ShowToast("金币不足！");

                        PlayAddProperouSound(false, AudioManager.AudioType.BoothLevelUp);

                        return;
                    }
                    Debug.Log("sssssssss " + DataMng.Instance.CostAddProsperity + "--" + DataMng.mUserData.Coin);
                    DataMng.Instance.AddCoin(-DataMng.Instance.CostAddProsperity);
                    Debug.Log("sssssssss " + DataMng.Instance.CostAddProsperity + "--" + DataMng.mUserData.Coin);
                    DataMng.Instance.AddProsperity(1);
                    VmCenter.GetVm<VmNewGameMain>().EffectProsperous.Value = true;
                    PlayAddProperouSound(true, AudioManager.AudioType.BoothLevelUp);
                    return;
                }


                // Checked before spending so no coins are taken once prosperity is already past
                // the limit; with rand_num 2, a Prosperity of 350 divided by 100 exceeds 2 and
                // only the snack view opens.
                if (DataMng.mUserData.Prosperity / 100 > DataMng.Instance.HomeIndex.data.possession.rand_num)
                {
                    UiCenter.Ins.ShowSnackDrak();
                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioManager.AudioType.BooothStartUp);
                    return;
                }
                if (DataMng.mUserData.Coin < DataMng.Instance.CostAddProsperity)
                {
                    BtnChange.Value = false;
                    UiCenter.Ins.ShowToast("金币不足！");

                    PlayAddProperouSound(false, AudioManager.AudioType.BoothLevelUp);
                    return;
                }
                DataMng.Instance.AddCoin(-DataMng.Instance.CostAddProsperity);
                DataMng.Instance.AddProsperity(1);
                VmCenter.GetVm<VmNewGameMain>().EffectProsperous.Value = true;
     
                PlayAddProperouSound(true, AudioManager.AudioType.BoothLevelUp);

                // Rechecked after the increase so the snack view opens on the press that crosses
                // the limit; otherwise, once prosperity is above 100, the tips dialog is shown.
                if (DataMng.mUserData.Prosperity / 100 > DataMng.Instance.HomeIndex.data.possession.rand_num)
                {
                    UiCenter.Ins.ShowSnackDrak();
                    AudioManager.Instance.PlaySound(AudioManager.AudioType.BooothStartUp);
                }
                else if (DataMng.mUserData.Prosperity > 100)
                {
                    VmCenter.GetVm<VmDlgTipsOnProspectAdd>().Show();
                }

            };
            BtnConsumeCancel.isPlaySound = false;

            BtnConsumeCancel.DelOnBtn = () =>
            {
                IsPressConsume.Value = false;
            };
            BtnPublicity.DelOnBtn = () =>
            {
                Debug.Log("BtnPublicity");
                UnderUi.Ins.SetGo(true);
                BtnPublicity.SetEnable(true);
                VmCenter.GetVm<VmPublicityView>().ShowPublicityView(BtnPublicity);
            };
            BtnDouble.DelOnBtn = () =>
            {
                Debug.Log("BtnDouble");
                VmCenter.GetVm<VmDoubleGet>().ShowCoinMult(BtnDouble);
            };
            BtnAddSpeedOn.isPlaySound = false;

            // A negative AddSpeedPerIn100 blocks speed-up: the first such press cancels any
            // running speed-up and may request a power-for-ad exchange, and all such presses
            // return early.
            BtnAddSpeedOn.DelOnBtn = () =>
            {
                if (this.AddSpeedPerIn100.Value < 0)
                {

                    if (!HasTipsOnAddSpeed)
                    {
                        BtnAddSpeedCancel.DelOnBtn();
                        HasTipsOnAddSpeed = true;
                        long t2 = CLMath.GetUnixTime();
                        // The ad counter works in windows of up_speend_time seconds: with a window
                        // started at 1000 and a length of 3600, a press at 5000 passes 4600, so a
                        // new window begins with a count of zero and is saved.
                        if (t2 > DataMng.mUserData.TimeFrequencyAddSpeed + DataMng.Instance.HomeIndex.data.userpower.up_speend_time)//重置广告次数
                        {
                            DataMng.mUserData.TimeFrequencyAddSpeed = t2;
                            DataMng.mUserData.CountCurAdsAddSpeed = 0;
                            DataMng.SaveData();
                        }
                        else if (DataMng.mUserData.CountCurAdsAddSpeed >= DataMng.Instance.HomeIndex.data.userpower.up_speend_num)
                        {
                            UiCenter.Ins.ShowToast("摊位老板太累了，歇一会再来吧！");
                            return;
                        }
                        WebCenter.ReqIndexGetPowerWatch();
                    }
                    return;
                }
                else
                {
                    HasTipsOnAddSpeed = false;
                }

                OnBtnEnter.Value = !OnBtnEnter.Value;
                // The start sound plays only when time is not yet sped up, so repeated presses
                // during a speed-up do not restart it.
                if (Time.timeScale == 1)
                {
                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioManager.AudioType.SpeedUpStart);
                }
                // Speed-up works by scaling Unity's global Time.timeScale, which affects every
                // scaled timer and animation; BtnAddSpeedCancel puts it back to 1.
                Time.timeScale = DataMng.mGlobalParams.data.power_speed_multiple;
                DataMng.Instance.AddUserPower(DataMng.Instance.DataItemUserPower.reduce_power_need_sec);

            };
            BtnAddSpeedCancel.DelOnBtn = () =>
            {
                // The end sound swap happens only when timeScale equals 3; the reset to 1 below
                // happens on every call, including the call made from BtnAddSpeedOn.
                if (Time.timeScale == 3)
                {
                    MonoSingleton<AudioManager>.Instance.StopSound(AudioManager.AudioType.SpeedUpStart);
                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioManager.AudioType.SpeedUpEnd);
                }
                OnBtnCancel.Value = !OnBtnCancel.Value;
                Time.timeScale = 1;
            };
            BtnDiamondDetail.DelOnBtn = () =>
            {
                Debug.Log("钻石日志");
                UiCenter.Ins.ShowDiamondDetail();
                BtnDiamondDetail.SetEnable(true);
            };
            BtnLimitActivitie.DelOnBtn = () =>
            {
                Debug.Log("限时活动");
                BtnLimitActivitie.SetEnable(true);
                // Uses the server-supplied activity title when it is present, otherwise a fixed
                // default title.
                string title = DataMng.Instance.HomeIndex.data.user_data.activity_title.IsNullOrEmpty() ? "限时活动" : DataMng.Instance.HomeIndex.data.user_data.activity_title;
                Navigation.Push<UiWebPage>(UILevel.PopUI, new UiWebPageData
                {
                    urlOrHtml = UiWebPageData.UrlOrHtml.GetUrl,
                    title = title,
                    strUrl = WebUtil.domain + "index/activity/index?token=" + DataMng.UserID
                });
            };

            BtnSignin.DelOnBtn = () =>
            {
                Debug.Log("签到");
                UiCenter.Ins.ShowSingin();
            };

        }
        /// <summary>
        /// Opens the panel, fills the header and activity image, then primes the timers by setting
        /// them to 1; MyTimer is primed only while the wheel is not rolling.
        /// </summary>
        public void ShowGameMain()
        {
            UIKit.OpenPanel<UiNewGameMain>(UILevel.Common);
            TxtSpeed.Value = DataMng.mUserData.Prosperity.ToString();
            ImgActivite.Value = DataMng.Instance.HomeIndex.data.user_data.activity_img;
            UiCenter.Ins.ShowOffline();
            MyTimerDoubleTime.Value = 1;
            MyGiftCdTime.Value = 1;
            // The red point shows only when the locally stored value under the user id plus
            // "IsShowRedPoint" equals 1.
            ShowRedPoint.Value = (1 == DataMng.Instance.GetLocalVal(DataMng.UserID + "IsShowRedPoint"));

            if (DataMng.Instance.HomeWheelIsRoll == 0)
            {
                this.MyTimer.Value = 1;
            }

            GetCoinType.Value = 1;
            ShowBtnGetCoin();
            // Runs after the normal refresh so that, for a novice, state 0 overrides it and hides
            // all coin-claim widgets.
            if (DataMng.Instance.IsGreenHand())
            {
                ShowBtnGetCoin(0);
            }

        }

        /// <summary>
        /// Chooses the coin-claim state in priority order: no claims left gives state 3, a claim
        /// time still in the future gives state 2 with a countdown text, otherwise state 1 with the
        /// button enabled.
        /// </summary>
        private void ShowBtnGetCoin()
        {
            if (DataMng.mUserData.NumGetCoin <= 0)
            {
                ShowBtnGetCoin(3);
                return;
            }
            if (DataMng.mUserData.TimeStartGetCoin > CLMath.GetUnixTime())
            {
                ShowBtnGetCoin(2);
                BtnGetCoin.SetEnable(false);
                MyTimerGetCoin.Value = 1f;
                TimeGetCoin = DataMng.mUserData.TimeStartGetCoin;


                TxtGetCoin.Value = CLMath.GetSpanTimeByEnd(TimeGetCoin);
                return;
            }

            ShowBtnGetCoin(1);
            BtnGetCoin.SetEnable(true);
        }
        /// <summary>
        /// Each flag is true only for its own type, so passing 0 (or any value other than 1, 2 or
        /// 3) hides every coin-claim widget and stops the claim animation.
        /// </summary>
        private void ShowBtnGetCoin(int type)//领金币  1有次数  2倒计时  3没次数
        {
            ShowGetCoin.Value = 1 == type;
            ShowBtnGetCoinTime.Value = 2 == type;
            ShowGetCoinNo.Value = 3 == type;
            MonoSingleton<DataMng>.Instance.IsPlayGetCoin = 1 == type;
            this.PlayGetCoin.Value = 1 == type;
        }
        /// <summary>
        /// While HomeWheelIsRoll is 0, each call turns the wheel icon by a further 15 degrees on z
        /// (negative direction); once it is non-zero, the rotation is reset and MyTimer is set to
        /// 0.
        /// </summary>
        public void mDelUpdataTips()
        {
            if (MonoSingleton<DataMng>.Instance.HomeWheelIsRoll == 0)
            {

                WheelVec3.Value -= new Vector3(0, 0, 15);
            }
            else
            {
                WheelVec3.Value = Vector3.zero;
                MyTimer.Value = 0;

            }

        }
        /// <summary>
        /// With less than 60 seconds of double time left, which includes time already past, the
        /// icon pulses to 1.6 and back to 1.4; otherwise it eases to 1.5. SetUpdate(true) makes
        /// these DOTween tweens ignore Time.timeScale, so the speed-up does not speed them.
        /// </summary>
        public void mDelUpdataDoubleTimeTips()
        {
            if (DataMng.Instance.TimeDouble - CLMath.GetUnixTime() < 60)
            {
                UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.6f, 1).OnComplete(() => {
                    UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.4f, 1).SetUpdate(true); }).SetUpdate(true);

            }
            else
            {
                UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.5f, 1).SetUpdate(true);

            }
        }
        /// <summary>
        /// Disables the button first and then recomputes the state; only state 1 calls
        /// SetEnable(true) again.
        /// </summary>
        public void mDelUpdataGetCoinTips()
        {
            BtnGetCoin.SetEnable(false);
            ShowBtnGetCoin();
        }
        /// <summary>
        /// The gift is hidden when the server flag is_limit_gift is 0 or the user is a novice;
        /// otherwise the panel resets the gift each time more than gift_space_time seconds have
        /// passed since the last reset.
        /// </summary>
        public void mDelGiftCd()
        {
            if (DataMng.Instance.HomeIndex.data.user_data.is_limit_gift == 0 || DataMng.Instance.IsGreenHand())
            {
                IsShowGift.Value = false;
                return;
            }

            // waitCdTime starts at 0, so the first qualifying call resets the gift at once unless
            // gift_space_time exceeds the current Unix time.
            if (CLMath.GetUnixTime() - waitCdTime > DataMng.Instance.HomeIndex.data.user_data.gift_space_time)
            {
                waitCdTime = CLMath.GetUnixTime();
                UIKit.GetPanel<UiNewGameMain>().ResetGift();
            }

        }
        /// <summary>
        /// Counts booths whose status is true, sets the visibility flags from that count and
        /// returns it; with 4 open booths the novice group shows, the normal group hides and the
        /// text reads 4/6.
        /// </summary>
        public int ShowProsperity()
        {
            int countOpen = 0;
            for (int i = 0; i < MonoSingleton<DataMng>.Instance.mUserInfo.boothList.Count; i++)
            {
                if (MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].status)
                {
                    countOpen++;
                }
            }

            GoShowOnGreenHand.Value = countOpen < 6 && countOpen >=2;
            GoShowNormal.Value = countOpen >= 6;

            // At novice step 5 the normal group stays hidden even with six or more booths open.
            if (5 == DataMng.mUserData.StepCurNovice) 
            {
                GoShowNormal.Value = false;
            }

            TxtCountRent.Value = string.Format("开启所有摊位<color=#FF0000FF>{0}/6</color>", countOpen);
            return countOpen;
        }
        /// <summary>
        /// In the branch where is_apple_login is true, ranking, wheel, sign-in and coin claim are
        /// always hidden, and the other feature buttons follow novice status alone.
        /// </summary>
        public void ShowOnEnter()
        {
                if (DataMng.mGlobalParams.data.is_apple_login)
                {
                    GoBtnRank.Value = false;
                    GoBtnLuckyWheel.Value = false;
                    IsShowSignin.Value = false;
                    ShowBtnGetCoin(0);
                    if (MonoSingleton<DataMng>.Instance.IsGreenHand()) //是否处于新手阶段
                    {
                        GoAddSpeed.Value = false;
                        GoBtnPublicity.Value = false;
                        GoBtnDouble.Value = false;
                        GoTargetBooth.Value = false;
                    }
                    else
                    {
                        GoAddSpeed.Value = true;
                        GoBtnPublicity.Value = true;
                        GoBtnDouble.Value = true;
                        GoTargetBooth.Value = true;
                    }
                }
                else
                {
                    if (GoShowNormal.Value)
                    {
                        bool open = DataMng.mUserData.Prosperity >= 100;
                        GoBtnRank.Value = open;
                        GoBtnLuckyWheel.Value = open;
                        GoAddSpeed.Value = open;
                        GoBtnPublicity.Value = open;
                        GoBtnDouble.Value = open;
                        GoTargetBooth.Value = open;
                        IsShowSignin.Value = open;
                    }

                    // Outside that branch a Prosperity of 100 gates every feature: at 99 all are
                    // hidden and the coin widget gets state 0, while at 100 they show and the coin
                    // state is recomputed; these assignments run on every call and set the final
                    // values.
                    DataMng.ShowOpenEffect = DataMng.mUserData.Prosperity >= 100;
                    bool isopen = DataMng.ShowOpenEffect;
                    GoBtnRank.Value = isopen;
                    GoBtnLuckyWheel.Value = isopen;
                    if (isopen) ShowBtnGetCoin();
                    else ShowBtnGetCoin(0);
                    GoAddSpeed.Value = isopen;
                    GoBtnPublicity.Value = isopen;
                    GoBtnDouble.Value = isopen;
                    GoTargetBooth.Value = isopen;

                    IsShowSignin.Value = isopen;
                    // Sign-in additionally needs the server flag is_show_signin, which can only
                    // hide it here.
                    if (!DataMng.Instance.HomeIndex.data.user_data.is_show_signin)
                    {
                        IsShowSignin.Value = DataMng.Instance.HomeIndex.data.user_data.is_show_signin;
                    }
                }
        }

        public void ShowAfterNewGuide()
        {
        }

        /// <summary>
        /// Plays the click and sets IsPressConsume only when it is not already set, which is what
        /// blocks repeated BtnConsume presses; with enough set to true the given sound plays as
        /// well, so a failed purchase gives only the click.
        /// </summary>
        public void PlayAddProperouSound(bool enough=true, AudioManager.AudioType type = AudioManager.AudioType.BoothLevelUp)
        {
            if (enough)
            {
                if (!IsPressConsume.Value)
                {
                    AudioManager.Instance.PlaySound(AudioManager.AudioType.BtnClick, 1f, false);
                    IsPressConsume.Value = true;
                    AudioManager.Instance.PlaySound(type, 1f, false);
                }
            }
            else
            {
                if (!IsPressConsume.Value)
                {
                    AudioManager.Instance.PlaySound(AudioManager.AudioType.BtnClick, 1f, false);
                    IsPressConsume.Value = true;
                }
            }
        }
    }
    /// <summary>
    /// Panel data for UiNewGameMain; it declares no fields of its own.
    /// </summary>
    public class UiNewGameMainData : UIPanelData
    {
        public UiNewGameMainData() { }
    }
}
