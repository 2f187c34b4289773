/*
 * Holds the bindable state and button actions for the user's profile page. The constructor wires
 * every button to an action that opens a panel, pushes a web page or saves progress, and most
 * actions make their button interactable again afterward. UpdateVm copies a user info response
 * into the bindable texts and flags, then may push a social-info popup. The save button runs a
 * cooldown check against the stored sync time before Reprot posts booth, coin and prosperity data
 * to the server.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;
using QFramework;
using UniRx;
using Object = System.Object;

namespace QFramework.Example
{
    public class VmMyView : VmBase
    {
        public VmString HeadIcon = new VmString();
        public VmString TxtUserName = new VmString();
        public VmString TxtUserId = new VmString();
        public VmString TxtUserScore = new VmString();
        public VmString TxtLevelRewardTip = new VmString();
        public VmString TxtInvitationCode = new VmString();
        public VmBtn BtnMyLevel = new VmBtn();
        public VmBtn BtnInvite = new VmBtn();
        public VmString TxtMyCash = new VmString();
        public VmBtn BtnMyWallet = new VmBtn();
        public VmString TxtChannel = new VmString();
        public VmBtn BtnEarnings = new VmBtn();
        public VmBtn BtnSave = new VmBtn();
        public VmString TxtAuthenStatus = new VmString();
        public VmBtn BtnAuthen = new VmBtn();
        public VmBtn BtnServiceWaChat = new VmBtn();
        public VmBtn BtnPlayingMethod = new VmBtn();
        public VmBtn BtnSetting = new VmBtn();
        public VmBtn BtnBind = new VmBtn();
        /// <summary>
        /// Mirrors is_bind_lastid from UpdateVm; ShowWallet likewise mirrors is_show_wallet.
        /// </summary>
        public VmBool IsShowBtnBind = new VmBool(false);

        public VmBool ShowWallet = new VmBool(false);

        public VmMyView()
        {
            TxtChannel.Value = "我的好友";
            BtnMyLevel.DelOnBtn = () =>
            {
                Debug.Log("显示等级");
                UiCenter.Instance.ShowMyLevel();
                BtnMyLevel.Interactable.Value = true;
            };
            BtnInvite.DelOnBtn = () =>
            {
                Debug.Log("邀请好友二维码");
                UiCenter.Instance.ShowInviteFriend(BtnInvite);
                BtnInvite.Interactable.Value = true;
            };
            BtnMyWallet.DelOnBtn = () =>
            {
                Debug.Log("我的钱包");
                BtnMyWallet.Interactable.Value = true;
                UiCenter.Instance.AsyncMyMoney(null);
            };
            BtnEarnings.DelOnBtn = () =>
            {
                Debug.Log("我的好友");
                UiCenter.Instance.ShowFriendMyInvite(1, 1);
                // Fetches the panel opened by the previous call and switches its first tab toggle
                // on.
                UIKit.GetPanel<UiFriendMyInvite>().TogOne.isOn = true;
                BtnEarnings.Interactable.Value = true;
            };
            BtnAuthen.DelOnBtn = () =>
            {
                Debug.Log("实名认证");
                Navigation.Push<UiMyAuthen>(UILevel.PopUI,null);
                BtnAuthen.Interactable.Value = true;
            };
            BtnBind.DelOnBtn = () =>
            {
                Debug.Log("填写邀请码");
                UiCenter.Instance.ShowBindUser();
            };
            BtnServiceWaChat.DelOnBtn = () =>
            {
                Debug.Log("联系客服");
                // Both web-page buttons push the same page type with the server domain plus a sign
                // query, and they differ only in title and sign value.
                Navigation.Push<UiWebPage>(UILevel.PopUI,new UiWebPageData(){urlOrHtml = 0, title = "联系客服",
                    strUrl = WebUtil.domain+"index/index/text?sign=customer_service",showBanner = true,buttom = 0.81f});
                BtnServiceWaChat.Interactable.Value = true;
            };
            BtnPlayingMethod.DelOnBtn = () =>
            {
                Debug.Log("玩法介绍");
                Navigation.Push<UiWebPage>(UILevel.PopUI,new UiWebPageData(){urlOrHtml = 0, title = "玩法介绍",
                    strUrl = WebUtil.domain+"index/index/text?sign=play",showBanner = true,buttom = 0.81f});
                BtnPlayingMethod.Interactable.Value = true;
            };
            BtnSave.DelOnBtn = () =>
            {
                // Saving is allowed only after update_wait_time has passed since the stored
                // synchro_time. With synchro_time 1000 and a wait of 60, a tap at now 1070 saves
                // and stores 1070. A tap at 1050 re-enables the button and shows a toast instead.
                long now = CLMath.GetUnixTime();
                if ( MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.synchro_time + DataMng.mGlobalParams.data.update_wait_time < now)
                {
                    // The sync time is stamped before the request starts, so a report that fails
                    // still starts a new cooldown.
                    MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.synchro_time = now;
                    Reprot();
                }
                else
                {
                    BtnSave.SetEnable(true);
                    UiCenter.Instance.ShowToast("保存失败！请勿频繁操作");
                }
            };
            BtnSetting.DelOnBtn = () =>
            {
                Debug.Log("设置");
                BtnSetting.Interactable.Value = true;
                UiCenter.Instance.ShowMySetting();
            };
        }

        /// <summary>
        /// 上报摊位信息
        /// </summary>
        async void Reprot()
        {
            // Reports jewels first, then copies the user info's booth list into ListBooth before
            // reading it.
            DataMng.mUserData.ReportJewel();
            var tinyParam = new ParamTiny();
            MonoSingleton<DataMng>.Instance.ListBooth = MonoSingleton<DataMng>.Instance.mUserInfo.boothList;
            string str = "";
            // Expects at least six booths. Each booth becomes id:level:state, with state 1 when
            // status is true, and the booths are joined by pipes. For example, booths (3,2,on) and
            // (4,1,off) give 3:2:1|4:1:0| before the trailing pipe is cut.
            for (int i = 0; i < 6; i++)
            {
                int id = MonoSingleton<DataMng>.Instance.ListBooth[i].id;
                int level = MonoSingleton<DataMng>.Instance.ListBooth[i].level;
                int state = MonoSingleton<DataMng>.Instance.ListBooth[i].status == true ? 1 : 0;
                str += $"{id}:{level}:{state}|";
            }
            str = str.Remove(str.Length - 1);
            tinyParam.other_booth = str;
            tinyParam.coin = DataMng.mUserData.Coin;
            tinyParam.prosperity = DataMng.mUserData.Prosperity;
            InfoTiny info = await WebUtil.Instance.RequestPost<InfoTiny>("report/user_up", tinyParam.ToJson());
            // The button is re-enabled whatever the outcome; the toast appears only on success.
            BtnSave.SetEnable(true);
            if (info.success)
            {
                UiCenter.Instance.ShowToast(info.msg);
            }
        }

        /// <summary>
        /// 我的界面VM 更新（UiHome）
        /// </summary>
        /// <param name="info"></param>
        public void UpdateVm(InfoUser info)
        {
            ShowWallet.Value = info.data.is_show_wallet;
            HeadIcon.Value = info.data.head_img;
            TxtUserName.Value = info.data.user_nickname;
            TxtUserId.Value = "ID: " + info.data.invite_code;
            TxtInvitationCode.Value = "邀请码：" + info.data.invite_code;
            TxtLevelRewardTip.Value = "88级得永久分红";
            TxtMyCash.Value = $"¥ {info.data.user_money}";
            IsShowBtnBind.Value = info.data.is_bind_lastid;
            // Any positive amount marks the account as verified; zero or a negative amount shows
            // it as unverified.
            TxtAuthenStatus.Value = info.data.amount > 0 ? "已实名" : "未认证";
            SocialMesCheck(info);
        }
        #region 获取社交信息
        public void SocialMesCheck(InfoUser info)
        {
            // The popup is considered only when both wx_account and qq_account are empty. It is
            // skipped when the SocialMes preference equals the user ID followed by today's short
            // date string, so a marker stored today suppresses it until the date changes.
            if(info.data.wx_account.IsNullOrEmpty() && info.data.qq_account.IsNullOrEmpty()) 
            {
                if(PlayerPrefs.GetString("SocialMes") != DataMng.UserID+DateTime.Now.ToShortDateString()) 
                {
                    BlackBg.Push<UiSocialMesPopup>(UILevel.PopUI,null,UILevel.PopUI);
                }
            } 
        }
        #endregion
    }
}
