/*
 * View-models for a contact popup and for money-detail rows. VmInviterInfo fills one set of title,
 * avatar, name, WeChat, QQ and tribute fields from three data shapes. ShowInviterInfo uses two
 * inviter types from FriendShipData, UpdateVm uses InviteInfo and UpdateFriend uses a friend
 * entry. Its constructor wires the close, copy, set and switch buttons. The switch button runs a
 * delegate that only UpdateFriend installs. VmItemDetails fills a coin-log row, and it reads the
 * shared VmDetails type to decide whether the amount is shown.
 */
namespace QFramework.Example
{
    public class VmInviterInfo : VmBase
    {
        public VmString TxtTitle = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmString HeadIcon = new VmString();
        public VmString UserName = new VmString();
        public VmString TxtWechat = new VmString();
        public VmString TxtQQ = new VmString();
        public VmBtn BtnCopyWechat = new VmBtn();
        public VmBtn BtnCopyQQ = new VmBtn();
        public VmBtn BtnSet = new VmBtn();
        public VmBtn BtnSwitch = new VmBtn();
        /// <summary>
        /// ShowBtn and ShowTribute act as a pair: every fill method sets exactly one of them true.
        /// The inviter fills show the buttons, and the friend fill shows the tribute block.
        /// </summary>
        public VmBool ShowBtn = new VmBool(false);
        public VmBool ShowTribute = new VmBool(false);

        public VmString TxtTodayLable = new VmString();
        public VmString TxtToday = new VmString();
        public VmString TxtTotal = new VmString();

        /// <summary>
        /// Stays null until UpdateFriend assigns it, so until then BtnSwitch only calls SetEnable.
        /// </summary>
        private CallBack switchDel;

        public VmInviterInfo()
        {
            // Each handler calls its own button's SetEnable. Close, and also Set, pop the popup
            // pushed in ShowInviterInfo off BlackBg.
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                BlackBg.Pop();
            };

            // Copies whatever TxtWechat holds. The fill methods make this button non-interactable
            // whenever the account is empty, so the "none yet" placeholder text cannot be copied.
            BtnCopyWechat.DelOnBtn = () =>
            {
                UniClipboard.SetText(TxtWechat.Value);
                Singleton<UiCenter>.Instance.ShowToast("复制成功");
                BtnCopyWechat.SetEnable();
            };

            BtnCopyQQ.DelOnBtn = () =>
            {
                UniClipboard.SetText(TxtQQ.Value);
                Singleton<UiCenter>.Instance.ShowToast("复制成功");
                BtnCopyQQ.SetEnable();
            };

            // Pops this popup before pushing UiSocialMes, so the social-message view opens alone.
            // It then asks that view's VM to refresh.
            BtnSet.DelOnBtn = () =>
            {
                BlackBg.Pop();
                Navigation.Push<UiSocialMes>();
                VmCenter.GetVm<VmSocialMes>().UpdateVm();
                BtnSet.SetEnable();
            };

            BtnSwitch.DelOnBtn = () =>
            {                
                switchDel?.Invoke();
                BtnSwitch.SetEnable();
            };

        }

        /// <summary>
        /// Pushes UiInviterInfo onto BlackBg before filling any fields. With type 1 the fields come
        /// from last_user.info, and with type 2 from first_earnings_rank. Any other type still
        /// opens the popup but leaves the values from the previous fill.
        /// </summary>
        public void ShowInviterInfo(FriendShipData friendShipData, int type)
        {
            BlackBg.Push<UiInviterInfo>(UILevel.PopUI, null, UILevel.PopUI);
            if (type == 1)
            {
                TxtTitle.Value = "我的邀请人";
                // An empty head_img falls back to the default avatar path appended to
                // WebUtil.domain. The later fields use placeholder text the same way.
                HeadIcon.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.head_img) ? friendShipData.last_user.info.head_img : WebUtil.domain + "static/home/default_head.jpg";
                UserName.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.user_nickname) ? friendShipData.last_user.info.user_nickname : "暂无邀请人";
                TxtWechat.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.wx_account) ? friendShipData.last_user.info.wx_account : "暂无";
                TxtQQ.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.qq_account) ? friendShipData.last_user.info.qq_account : "暂无";
                // The copy buttons follow the raw account fields, not the display text, so a
                // placeholder never enables them.
                BtnCopyWechat.Interactable.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.wx_account);
                BtnCopyQQ.Interactable.Value = StringExtention.IsNotNullAndEmpty(friendShipData.last_user.info.qq_account);
                ShowBtn.Value = true;
                ShowTribute.Value = false;
                return;
            }
            if (type == 2)
            {
                TxtTitle.Value = "星级邀请人";
                HeadIcon.Value = StringExtention.IsNotNullAndEmpty(friendShipData.first_earnings_rank.head_img) ? friendShipData.first_earnings_rank.head_img : WebUtil.domain + "static/home/default_head.jpg";
                // Unlike the type-1 branch, the nickname has no fallback here, so an empty
                // nickname is shown as-is.
                UserName.Value = friendShipData.first_earnings_rank.user_nickname;
                TxtWechat.Value = StringExtention.IsNotNullAndEmpty(friendShipData.first_earnings_rank.wx_account) ? friendShipData.first_earnings_rank.wx_account : "暂无";
                TxtQQ.Value = StringExtention.IsNotNullAndEmpty(friendShipData.first_earnings_rank.qq_account) ? friendShipData.first_earnings_rank.qq_account : "暂无";
                BtnCopyWechat.Interactable.Value = StringExtention.IsNotNullAndEmpty(friendShipData.first_earnings_rank.wx_account);
                BtnCopyQQ.Interactable.Value = StringExtention.IsNotNullAndEmpty(friendShipData.first_earnings_rank.qq_account);
                ShowBtn.Value = true;
                ShowTribute.Value = false;

            }

        }
        /// <summary>
        /// Fills the same fields as the type-1 branch of ShowInviterInfo, but from an InviteInfo,
        /// and it does not push the popup itself.
        /// </summary>
        public void UpdateVm(InviteInfo info)
        {
            TxtTitle.Value = "我的邀请人";
            HeadIcon.Value = StringExtention.IsNotNullAndEmpty(info.head_img) ? info.head_img : WebUtil.domain + "static/home/default_head.jpg";
            UserName.Value = StringExtention.IsNotNullAndEmpty(info.user_nickname) ? info.user_nickname : "暂无邀请人";
            TxtWechat.Value = StringExtention.IsNotNullAndEmpty(info.wx_account) ? info.wx_account : "暂无";
            TxtQQ.Value = StringExtention.IsNotNullAndEmpty(info.qq_account) ? info.qq_account : "暂无";
            BtnCopyWechat.Interactable.Value = StringExtention.IsNotNullAndEmpty(info.wx_account);
            BtnCopyQQ.Interactable.Value = StringExtention.IsNotNullAndEmpty(info.qq_account);
            ShowBtn.Value = true;
            ShowTribute.Value = false;
        }

        /// <summary>
        /// Switches the popup to friend mode. The name gets " ID:" plus invite_code appended,
        /// tribute amounts are shown in yuan, the contact buttons are hidden, and a today/yesterday
        /// toggle is installed for BtnSwitch.
        /// </summary>
        public void UpdateFriend(ItemFriendMyInviteData info)
        {
            TxtTitle.Value = "我的好友";
            HeadIcon.Value = StringExtention.IsNotNullAndEmpty(info.head_img) ? info.head_img : WebUtil.domain + "static/home/default_head.jpg";
            UserName.Value = StringExtention.IsNotNullAndEmpty(info.user_nickname) ? info.user_nickname + " ID:" + info.invite_code : "暂无邀请人";
            TxtWechat.Value = StringExtention.IsNotNullAndEmpty(info.wx_account) ? info.wx_account : "暂无";
            TxtQQ.Value = StringExtention.IsNotNullAndEmpty(info.qq_account) ? info.qq_account : "暂无";
            BtnCopyWechat.Interactable.Value = StringExtention.IsNotNullAndEmpty(info.wx_account);
            BtnCopyQQ.Interactable.Value = StringExtention.IsNotNullAndEmpty(info.qq_account);
            TxtTodayLable.Value = "今日贡献";
            TxtToday.Value = $"{info.every_tribute}元";
            TxtTotal.Value = $"{info.total_earning}元";
            ShowBtn.Value = false;
            ShowTribute.Value = true;
            // The closure captures info and uses the label text as its only state. The first press
            // sets the label to yesterday's and TxtToday to y_every_tribute, for example "12元".
            // The next press restores every_tribute.
            switchDel = () =>
            {
                if (TxtTodayLable.Value == "今日贡献")
                {
                    TxtTodayLable.Value = "昨日贡献";
                    TxtToday.Value = $"{info.y_every_tribute}元";
                }
                else
                {
                    TxtTodayLable.Value = "今日贡献";
                    TxtToday.Value = $"{info.every_tribute}元";
                }
            };
        }
    }

    /// <summary>
    /// Row VM for coin-log entries. SetItem expects an ItemLogCoin and throws on any other item
    /// type, because the cast gives null.
    /// </summary>
    public class VmItemDetails : VmBase
    {

        public VmString TxtMsg = new VmString();
        public VmString TxtDate = new VmString();
        public VmString TxtCount = new VmString();


        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemLogCoin itemDetails = val as ItemLogCoin;
            TxtMsg.Value = itemDetails.remark;
            TxtDate.Value = itemDetails.create_time.LongDateTimeToDateTimeString();
            // TxtCount is set only while VmDetails.type is 3. For other types it keeps whatever
            // value it last held.
            int type = VmCenter.GetVm<VmDetails>().type;
            if (type == 3)
            {
                // A null change_money becomes an empty string, so the bound text is cleared rather
                // than null.
                TxtCount.Value = itemDetails.change_money != null ? itemDetails.change_money : "";
            }
        }


        /// <summary>
        /// Refreshes only TxtMsg; the date and count are not re-pushed.
        /// </summary>
        public override void UpdataAllVm()
        {
            TxtMsg.Update();
        }
    }
}
