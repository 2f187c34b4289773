/*
 * View model for the friendship page. The constructor wires every button handler, and most
 * handlers open a panel through UiCenter or Navigation and then call SetEnable on their button.
 * UpdateFriendShip fills the text and visibility values from a FriendShip response.
 * Updateearningstotal adds a collected tribute to the displayed totals by parsing their own text
 * back into numbers. UpdateList refreshes the tribute list, and mDelUpdataTips advances a seconds
 * counter. Updateearningstotal, UpdateList and mDelUpdataTips read DataMng.mFriendShip or
 * DataMng.mGlobalParams, so that data must already be loaded.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmFriendship:VmBase
    {
        public VmBtn BtnPlay = new VmBtn();
        public VmBtn BtnRank = new VmBtn();
        public VmBtn BtnGetAll = new VmBtn();
        public VmBool ShowBtnGetAll = new VmBool();
        public VmString TxtGetNumTip = new VmString();
        public VmList mList = new VmList();
        public VmString TxtFriendNum = new VmString();
        public VmString TxtFriendGetRMBTip = new VmString();
        /// <summary>
        /// These strings end with a one-character 元 suffix. Updateearningstotal strips the last
        /// character and parses the rest as a float, so these values must keep that shape.
        /// </summary>
        public VmString TxtTodayEarning = new VmString("0元");
        public VmString TxtAllEarning = new VmString("0元");
        public VmBool ShowInviteNode = new VmBool();
        public VmString InviteHead = new VmString();
        public VmString InviteName = new VmString();

        public VmString StarInviteHead = new VmString();
        public VmString StarInviteName = new VmString();
        public VmString StarInviteAllEarning = new VmString();
        public VmString StarInviteAllNum = new VmString();
        
        public VmBtn MyFriend = new VmBtn();
        public VmBtn FriendShipLog = new VmBtn();
        public VmBtn BtnStarInvite = new VmBtn();
        public VmBtn BtnInvite = new VmBtn();

        public VmString TxtApplyCondition = new VmString();
        public VmString TxtTodayMoreEarning = new VmString();
        public VmBtn BtnChannelTip = new VmBtn();
        public VmString TxtChannelTps = new VmString();
        public VmBtn BtnChannelDetail =  new VmBtn();
        public VmBtn BtnUpChanel = new VmBtn();
        public VmString TxtChannelState = new VmString();

        public VmBool ShowNumBg = new VmBool(false);
        public VmBool ShowEarningCell = new VmBool(false);
        public VmBool ShowChannelCell = new VmBool(false);
        public VmBool ShowUpChannel= new VmBool();
        public VmBool ShowChannelDetail = new VmBool(false);
        public VmBool IsCanClick = new VmBool();
        public VmBtn BtnMyInviterCall = new VmBtn();
        
        public VmBool ShowChannelOpened = new VmBool(false);
        public VmString TxtTodayChannelEarning = new VmString("0元");
        public VmString TxtAllChannelEarning = new VmString("0元");
        public VmFloat MyTimer = new VmFloat();
        /// <summary>
        /// PassSec is advanced by mDelUpdataTips and is never reset in this class.
        /// </summary>
        public VmInt PassSec = new VmInt(0);
        
        public VmFriendship()
        {
            BtnPlay.DelOnBtn = () =>
            {
                Debug.Log("玩法");
                // Opens the web page at top UI level, with a URL formed from WebUtil.domain plus a
                // fixed query path.
                Navigation.Push<UiWebPage>(UILevel.Top, new UiWebPageData()
                {
                    urlOrHtml = 0,
                    title = "共同经营",
                    strUrl = WebUtil.domain+"index/index/text?sign=joint_operation",
                    showBanner = true,
                    buttom = 0.81f,
                });
                BtnPlay.SetEnable();
            };
            BtnRank.DelOnBtn = () =>
            {
                Debug.Log("排行榜");
                UiCenter.Instance.ShowFriendShipRank();
                BtnRank.SetEnable();
            };
            BtnGetAll.DelOnBtn = () =>
            {
                Debug.Log("一键收取");
                // Unlike the other handlers, this one passes the button itself to
                // GetAllTributeReceive and does not call SetEnable here.
                UiCenter.Instance.GetAllTributeReceive(BtnGetAll);
            };
            MyFriend.DelOnBtn = () =>
            {
                Debug.Log("我的好友");
                UiCenter.Instance.ShowFriendMyInvite(1, 1);
                // The panel is fetched only after ShowFriendMyInvite has been called. Setting a
                // Unity toggle's isOn raises onValueChanged only when the value actually changes.
                UIKit.GetPanel<UiFriendMyInvite>().TogOne.isOn = true;
                MyFriend.SetEnable();
            };
            FriendShipLog.DelOnBtn = () =>
            {
                Debug.Log("好友进贡日志");
                UiCenter.Instance.ShowFriTributeLog(1);
                // Setting TogData.isOn raises onValueChanged only if the toggle was off.
                // UiFriendShipLog binds that event to VmFriendShipLog's Tog1.OnTog and binds isOn
                // two-way to Tog1.Interactable.
                UIKit.GetPanel<UiFriendShipLog>().TogData.isOn = true;
                FriendShipLog.SetEnable();
            };
            BtnMyInviterCall.DelOnBtn = () =>
            {
                Debug.Log("我的邀请人信息");
                UiCenter.Instance.ShowMyInviteInfo();
                BtnMyInviterCall.SetEnable();
            };
            BtnStarInvite.DelOnBtn = () =>
            {
                Debug.Log("星级邀请人信息");
                UiCenter.Instance.ShowStarInviteInfo();
                BtnStarInvite.SetEnable();
            };
            BtnInvite.DelOnBtn = () =>
            {
                Debug.Log("邀请好友共同经营");
                UiCenter.Instance.ShowInviteFriend(BtnInvite);
                BtnInvite.SetEnable();
            };
            BtnUpChanel.DelOnBtn =  ()=>
            {
                Debug.Log("升级渠道");
                WebCenter.Instance.AsyncApplyChannel();
                // This handler sets Interactable to true instead of calling SetEnable.
                BtnUpChanel.Interactable.Value = true;
            };
            BtnChannelTip.DelOnBtn = () =>
            {
                Debug.Log("渠道说明");
                // ShowChannelTip and ShowChannelDetail are called on UiCenter itself, not through
                // UiCenter.Instance.
                UiCenter.ShowChannelTip();
            };
            BtnChannelDetail.DelOnBtn = () =>
            {
                Debug.Log("查看详情");
                UiCenter.ShowChannelDetail();
            };
        }

        
        public void UpdateFriendShip(FriendShip friendShip)
        {
            ShowNumBg.Value = friendShip.data.earnings_total>0;
            TxtGetNumTip.Value = $"已获得<color=#FF8364>{friendShip.data.earnings_total}元</color>\n达到<color=#FF8364>{friendShip.data.receive_limit}元</color>自动转入钱包";
            TxtFriendNum.Value = $"我的好友：{friendShip.data.friends_total}人";
            TxtFriendGetRMBTip.Value = $"预计每位好友每天可为你产出{friendShip.data.tribute_earnings}元";
            // Here the earning cell depends on the all-time total, while Updateearningstotal
            // decides it from today's total.
            ShowEarningCell.Value = friendShip.data.total_earnings > 0;
            TxtTodayEarning.Value = $"{friendShip.data.today_earnings}元";
            TxtAllEarning.Value = $"{friendShip.data.total_earnings}元";
            if (friendShip.data.last_user.is_exist == 1)
            {
                ShowInviteNode.Value = true;
                InviteHead.Value = friendShip.data.last_user.info.head_img;
                InviteName.Value = friendShip.data.last_user.info.user_nickname;
            }
            else
            {
                ShowInviteNode.Value = false;
            }
            ShowChannelCell.Value = friendShip.data.is_show_channel;
            TxtApplyCondition.Value = $"累计获得{friendShip.data.channel.apply_condition}元后成为渠道，当前已获得{friendShip.data.total_earnings}元。";
            TxtTodayMoreEarning.Value = $"{friendShip.data.channel.today_money}元";
            TxtChannelTps.Value = friendShip.data.intro;
            // These four flags are reset on every call, so the branches below start from a hidden
            // channel section. TxtChannelState and the two channel earning texts are not reset, so
            // they keep earlier values when no branch writes them.
            IsCanClick.Value = false; 
            ShowUpChannel.Value = false;
            ShowChannelDetail.Value = false;
            ShowChannelOpened.Value = false;
            // For example, total_earnings 50 with apply_condition 100 and is_channel 0 leaves
            // every flag false. At 100 or more, is_channel 0 or 2 shows a clickable upgrade, 1
            // shows a disabled applying state, and 3 swaps to the opened channel view, which 3
            // also reaches below the threshold.
            if (friendShip.data.total_earnings >= friendShip.data.channel.apply_condition || friendShip.data.channel.is_channel == 3)
            {
                ShowUpChannel.Value = true;
                // An is_channel value outside 0 to 3 that passes the check above shows the upgrade
                // button, not clickable, with TxtChannelState left unchanged.
                if (friendShip.data.channel.is_channel == 0 || friendShip.data.channel.is_channel == 2)
                {
                    IsCanClick.Value = true;
                    TxtChannelState.Value = "升级渠道";
                }
                else if(friendShip.data.channel.is_channel == 1)
                {
                    IsCanClick.Value = false;
                    TxtChannelState.Value = "申请中";
                }
                else if (friendShip.data.channel.is_channel == 3)
                {
                    ShowUpChannel.Value = false;
                    ShowChannelDetail.Value = true;
                    ShowChannelOpened.Value = true;
                    TxtTodayChannelEarning.Value = $"{friendShip.data.channel.today_money}元";
                    TxtAllChannelEarning.Value = $"{friendShip.data.channel.all_distribution_log}元";
                }
            }
            UiCenter.Instance.ShowBubble();
        }

        public void Updateearningstotal(TributeReceive tributeReceive)
        {
            // receive_limit comes from the stored DataMng.mFriendShip, not from this response.
            TxtGetNumTip.Value = $"已获得<color=#FF8364>{tributeReceive.data.earnings_total}元</color>\n达到<color=#FF8364>{DataMng.mFriendShip.data.receive_limit}元</color>自动转入钱包";
            ShowNumBg.Value = tributeReceive.data.earnings_total>0;
            // Remove drops the trailing suffix before parsing. For example, "1.5元" with
            // add_tribute 0.3 gives 1.8. This line reads TxtTodayEarning before the next line
            // rewrites it, so both lines add to the same old value.
            ShowEarningCell.Value = float.Parse(TxtTodayEarning.Value.Remove(TxtTodayEarning.Value.Length - 1))+tributeReceive.data.add_tribute>0;
            TxtTodayEarning.Value = $"{float.Parse(TxtTodayEarning.Value.Remove(TxtTodayEarning.Value.Length - 1))+tributeReceive.data.add_tribute}元";
            // The all-time total is raised by the same add_tribute.
            TxtAllEarning.Value = $"{float.Parse(TxtAllEarning.Value.Remove(TxtAllEarning.Value.Length - 1))+tributeReceive.data.add_tribute}元";
            if (tributeReceive.data.all_money > 0)
            {
                UiCenter.Instance.ShowToast($"{tributeReceive.data.all_money}元已自动转入余额");
            }
        }

        public void UpdateList(Bubble bubble)
        {
            // The collect-all button appears only when the list is longer than show_onekey_num.
            // With a limit of 3, four entries show it and three entries hide it.
            ShowBtnGetAll.Value =bubble.data.tribute.Count>DataMng.mFriendShip.data.show_onekey_num; 
            mList.SetListItem<ItemFriendTribute,VmItemFriendTribute>(bubble.data.tribute);
        }

        public void mDelUpdataTips()
        {
            // Each call raises PassSec by one until it reaches operate_time. Later calls set
            // MyTimer to zero and leave PassSec as it is. With operate_time 3, calls one to three
            // take PassSec from 0 to 3, and the fourth call sets MyTimer to zero.
            if (PassSec.Value < DataMng.mGlobalParams.data.operate_time)
            {
                PassSec.Value += 1;
            }
            else
            {
                MyTimer.Value = 0;
            }
        }
        
    }
}
