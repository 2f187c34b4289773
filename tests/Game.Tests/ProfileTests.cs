// The profile tab and the screens its buttons lead to (levels, wallet, real name, inviter's code, settings,
// phone, invite poster and code, inviter card, sign-in, social contacts).
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using CL;
using QFramework;
using QFramework.Example;
using SuperScrollView;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    /// <summary>
    /// Sessions here log in through the login screen themselves and end on the profile tab. Several
    /// tests call Host methods to build lists the prefabs hold, or to open a page that nothing in
    /// the game opens.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>A session logged in with WeChat, on the profile tab; change answers the server's files first.</summary>
        static GameSession Profile(params (string endpoint, Action<JsonNode> change)[] answers)
        {
            // The callback runs with the test server. Each pair loads the endpoint's default JSON
            // through the imported Answer, lets change edit it in place and registers the result;
            // with no pairs, the defaults stand.
            var game = new GameSession(server =>
            {
                foreach (var (endpoint, change) in answers)
                {
                    var json = Answer(endpoint);
                    change(json);
                    server.SetAnswer(endpoint, json.ToJsonString());
                }
            });
            // The answers are registered at construction, so the login that follows already
            // receives the edited data.
            LogIn(game);
            return game;
        }

        static void LogIn(GameSession game)
        {
            // Waits three seconds for the agreement, accepts it, logs in with WeChat, waits eight
            // seconds and switches the profile tab on. The logout test calls this again to log
            // back in.
            game.Run("wait 3\nclick UiUserAgree/BtnAgree\nclick UiLogin/BtnLoginWechat\nwait 8\ntoggle UiBottomToggles/ToggleMy on\nwait 1");
        }

        /// <summary>What the game logs (the phone's answers, the clipboard) while the commands run.</summary>
        static string Logged(GameSession game, string commands)
        {
            // Only what the game writes to standard error while these commands run is captured.
            var log = new StringWriter();
            var saved = Console.Error;
            Console.SetError(log);
            // finally restores standard error even if a command throws.
            try { game.Run(commands); }
            finally { Console.SetError(saved); }
            return log.ToString();
        }

        [Fact]
        public void ProfileShowsTheAccountAndSavesOncePerWait()
        {
            using var game = Profile();
            var screen = Lines(game.Show());
            // These are the default profile's name, ID and cash.
            Assert.Contains("UiMyView/TxtUserName [Text] \"摊主小王\"", screen);
            Assert.Contains("UiMyView/TxtUserId [Text] \"ID: 886521\"", screen);
            Assert.Contains("UiMyView/TxtMyCash [Text] \"¥ 12.5\"", screen);

            // The first save shows the success toast and posts report/user_up with other_booth in
            // the body.
            game.Run("click UiMyView/BtnSave\nwait 1");
            Assert.Contains(Toast("保存成功"), Lines(game.Show()));
            Assert.Contains("\"other_booth\":\"", game.Body("report/user_up"));
            // A second save, about four seconds after the first, is refused with the too-often
            // toast, and no second report/user_up is posted.
            game.Run("wait 3\nclick UiMyView/BtnSave\nwait 0.5");
            Assert.Contains(Toast("保存失败！请勿频繁操作"), Lines(game.Show()));
            Assert.Single(game.Server.Requests, r => r.Endpoint == "report/user_up");
        }

        [Fact]
        public void LevelRowsComeFromTheListAndAClaimPostsTheLevel()
        {
            using var game = Profile();
            // The level page opens; Host.LevelList adds its list, the one-second wait lets rows
            // load, and NameRows labels them.
            game.Run("click UiMyView/BtnMyLevel");
            game.Call(typeof(Host), nameof(Host.LevelList));
            game.Wait(1);
            game.Call(typeof(Host), nameof(Host.NameRows), "UiMyLevel");
            var screen = Lines(game.Show());
            // Row3 is already claimed and therefore disabled, while Row4 offers 50 and can be
            // claimed.
            Assert.Contains("UiMyLevel/List/Row3/BtnGetReward [Button] disabled", screen);
            Assert.Contains("UiMyLevel/List/Row4/TxtRewardNum [Text] \"50\"", screen);
            Assert.Contains("UiMyLevel/List/Row4/BtnGetReward [Button]", screen);

            game.Run("click UiMyLevel/List/Row4/BtnGetReward\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains(Toast("领取成功"), screen);
            Assert.Contains("UiMyLevel/List/Row4/BtnGetReward [Button] disabled", screen);
            // Worked example: 520 diamonds plus Row4's 50 is 550, and the level is posted as the
            // string "4".
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"550\"", screen);
            Assert.Equal("{\"level\":\"4\"}", game.Body("useraddons/level_reward"));
            // Going back and opening the page again must show it a second time.
            game.Run("click UiMyLevel/BtnBack\nclick UiMyView/BtnMyLevel");
            Assert.Contains("== UiMyLevel", Lines(game.Show()));
        }

        [Fact]
        public void WalletWithdrawsExchangesAndListsDetails()
        {
            using var game = Profile();
            game.Run("click UiMyView/BtnMyWallet\nwait 1");
            var screen = Lines(game.Show());
            // The balance of 12.5 is shown in size markup, the first amount is selected by
            // default, and the fifth offers 50 yuan.
            Assert.Contains("UiMyWallet/TxtMyMoney [Text] \"<size=80>12.5<size=60>元</size></size>\"", screen);
            Assert.Contains("UiMyWallet/ListMoney/UiItemWallet0/Tog [Toggle] on", screen);
            Assert.Contains("UiMyWallet/ListMoney/UiItemWallet4/TxtMoney [Text] \"50元\"", screen);

            // 0.3 yuan goes without the confirm, straight to the account
            game.Run("click UiMyWallet/BtnWithdraw\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains("UiMyWathdraw/TxtStatus [Text] \"提现申请已提交\"", screen);
            Assert.Contains("UiMyWathdraw/TxtWithdrawNum [Text] \"¥ 0.3\"", screen);
            // The first amount is posted as id 1, with real_name empty because no name was
            // entered.
            Assert.Equal("{\"id\":\"1\",\"real_name\":\"\"}", game.Body("pay/pay_user_wx_account"));
            game.Run("click UiMyWathdraw/BtnDone\nwait 1");
            Assert.DoesNotContain("== UiMyWathdraw", Lines(game.Show()));
            // Once the result page is closed there must be two get_my_money requests in all, so
            // the balance has been fetched again.
            Assert.Equal(2, game.Server.Requests.Count(r => r.Endpoint == "money/get_my_money"));

            // 1 yuan needs the audit, after the confirm
            game.Run("toggle UiMyWallet/ListMoney/UiItemWallet1/Tog on\nclick UiMyWallet/BtnWithdraw\nwait 1");
            Assert.Contains("UiNotice/TxtTip [Text] \"确认提现1元\"", Lines(game.Show()));
            game.Run("click UiNotice/BtnOK\nwait 1");
            // Worked example: the fee on 1 yuan is shown as 0.03.
            Assert.Contains("UiMyWathdraw/TxtFeeNum [Text] \"¥ 0.03\"", Lines(game.Show()));
            // The audited path posts to pay/pay_user_aduit with id 2, the second amount.
            Assert.Equal("{\"id\":\"2\",\"real_name\":\"\"}", game.Body("pay/pay_user_aduit"));
            game.Run("click UiMyWathdraw/BtnDone\nwait 1");

            // Switching from WeChat to diamonds turns the button into an exchange, which asks to
            // confirm 100 diamonds before paying out.
            game.Run("toggle UiMyWallet/TogWechat off\ntoggle UiMyWallet/TogJewels on\nclick UiMyWallet/BtnWithdraw\nwait 1");
            Assert.Contains("UiNotice/TxtTip [Text] \"确认兑换100钻石\"", Lines(game.Show()));
            game.Run("click UiNotice/BtnOK\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains(Toast("兑换成功"), screen);
            // After the exchange, the balance reads 12.2.
            Assert.Contains("UiMyWallet/TxtMyMoney [Text] \"<size=80>12.2<size=60>元</size></size>\"", screen);

            game.Run("click UiMyWallet/BtnDetails");
            // The details list is built the same way as the level list, then loaded and named.
            game.Call(typeof(Host), nameof(Host.DetailList));
            game.Wait(1);
            game.Call(typeof(Host), nameof(Host.NameRows), "UiBalanceDetail");
            screen = Lines(game.Show());
            Assert.Contains("UiBalanceDetail/TxtTitle [Text] \"余额明细\"", screen);
            Assert.Contains("UiBalanceDetail/List/Row1/TxtMsg [Text] \"小吃订单收益\"", screen);
            // Row2 shows a negative amount with two decimals.
            Assert.Contains("UiBalanceDetail/List/Row2/TxtCount [Text] \"-1.00\"", screen);
        }

        [Fact]
        public void WithdrawRefusesTooLittleMoneyNoCountsLeftAndAnUnauthorisedAccount()
        {
            // The account endpoint answers code -300 with a message, which later routes the
            // withdraw to the authorization page.
            using var game = Profile(("pay/pay_user_wx_account", a => { a["code"] = -300; a["msg"] = "请先关注公众号"; }));
            // The fifth amount, 50 yuan, exceeds the 12.5 balance, so the balance toast shows and
            // the wallet stays open.
            game.Run("click UiMyView/BtnMyWallet\nwait 1\ntoggle UiMyWallet/ListMoney/UiItemWallet4/Tog on\nclick UiMyWallet/BtnWithdraw\nwait 0.5");
            var screen = Lines(game.Show());
            Assert.Contains(Toast("当前余额不足"), screen);
            Assert.Contains("UiMyWallet/BtnWithdraw [Button]", screen);

            // With the fifth amount toggled off, the withdraw reaches the server; its -300 opens
            // UiMyWechatAuthen in place of the result page.
            game.Run("toggle UiMyWallet/ListMoney/UiItemWallet4/Tog off\nclick UiMyWallet/BtnWithdraw\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains("== UiMyWechatAuthen", screen);
            Assert.DoesNotContain("== UiMyWathdraw", screen);

            // A second session in the same test has no withdrawals left for the day; it is refused
            // on the device and sends no pay/ request. Both sessions are disposed when the test
            // ends.
            using var spent = Profile(("money/get_my_money", a => a["data"]["withdraw_count"] = 0));
            spent.Run("click UiMyView/BtnMyWallet\nwait 1\nclick UiMyWallet/BtnWithdraw\nwait 0.5");
            Assert.Contains(Toast("今日提现次数已用完，明天再来吧"), Lines(spent.Show()));
            Assert.DoesNotContain(spent.Server.Requests, r => r.Endpoint.StartsWith("pay/"));
        }

        [Fact]
        public void RealNameGoesOnToTheWithdrawWithTheName()
        {
            // authentication 0 makes the withdraw open the real-name page first.
            using var game = Profile(("money/get_my_money", a => a["data"]["authentication"] = 0));
            game.Run("click UiMyView/BtnMyWallet\nwait 1\nclick UiMyWallet/BtnWithdraw\nwait 1");
            Assert.Contains("UiMyAuthen/TxtContent [Text] \"为避免机器人作弊，降低全平台的广告收益。请填写真实姓名，并完成一次微信提现。\"", Lines(game.Show()));
            // Once the name is typed and applied, the withdraw goes on with that name.
            game.Run("type UiMyAuthen/InputNameField 王小明\nclick UiMyAuthen/BtnApply\nwait 1");
            var screen = Lines(game.Show());
            Assert.DoesNotContain("== UiMyAuthen", screen);
            Assert.Contains("UiMyWathdraw/TxtStatus [Text] \"提现申请已提交\"", screen);
            Assert.Equal("{\"id\":\"1\",\"real_name\":\"王小明\"}", game.Body("pay/pay_user_wx_account"));
        }

        [Fact]
        public void InviterCodeBindsDigitsOnly()
        {
            using var game = Profile();
            // "52o131" has a letter where a digit belongs, so the format toast shows, the page
            // stays open and no binding is posted.
            game.Run("click UiMyView/BtnBind\nwait 1\ntype UiMyBind/InputNameField 52o131\nclick UiMyBind/BtnOK\nwait 0.5");
            var screen = Lines(game.Show());
            Assert.Contains(Toast("邀请码格式错误，请重新输入"), screen);
            Assert.Contains("UiMyBind/BtnOK [Button]", screen);
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "useraddons/binding_relationship");

            // The all-digit code binds, closes the page and is posted as invite_code.
            game.Run("type UiMyBind/InputNameField 520131\nclick UiMyBind/BtnOK\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains(Toast("绑定成功"), screen);
            Assert.DoesNotContain("== UiMyBind", screen);
            Assert.Equal("{\"invite_code\":\"520131\"}", game.Body("useraddons/binding_relationship"));
        }

        [Fact]
        public void SettingsSaveMusicCheckTheVersionRefuseAWrongPhraseAndLogOut()
        {
            using var game = Profile();
            // The voice is switched off here so the end of the test can check it after logging
            // back in; the update check finds nothing newer than 1.0.0.
            game.Run("click UiMyView/BtnSetting\nwait 1\ntoggle UiMySetting/TogVoice off\nclick UiMySetting/BtnCheckUpdate\nwait 0.5");
            var screen = Lines(game.Show());
            Assert.Contains("UiMySetting/TxtUserName [Text] \"摊主小王\"", screen);
            Assert.Contains("UiMySetting/TxtVersion [Text] \"1.0.0\"", screen);
            Assert.Contains(Toast("当前为最新版本"), screen);

            // The typed phrase is refused, and the input field is cleared.
            game.Run("click UiMySetting/BtnCancelAccount\nwait 1\ntype UiMyCancel/InputNameField 注销\nclick UiMyCancel/BtnOK\nwait 0.5");
            screen = Lines(game.Show());
            Assert.Contains(Toast("输入错误，请重新输入"), screen);
            Assert.Contains("UiMyCancel/InputNameField [InputField] \"\"", screen);

            // Closing the cancel page and logging out must leave only the login screen, without
            // the settings or main panels.
            game.Run("click UiMyCancel/BtnClose\nwait 1\nclick UiMySetting/BtnLogout\nwait 3");
            screen = Lines(game.Show());
            Assert.Contains("== UiLogin", screen);
            Assert.DoesNotContain("== UiMySetting", screen);
            Assert.DoesNotContain("== UiNewGameMain", screen);

            // logging in again reaches the main screen, where the saved music setting is read
            LogIn(game);
            game.Run("click UiMyView/BtnSetting\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains("== UiNewGameMain", screen);
            Assert.Contains("UiMySetting/TogVoice [Toggle] off", screen);
        }

        [Fact]
        public void NewerVersionInSettingsOpensTheUpdate()
        {
            // The server's version 1.0.1 is newer than the 1.0.0 shown, so the check opens the
            // must-update panel.
            using var game = Profile(("index/initParams", a => a["data"]["_version"] = "1.0.1"));
            game.Run("click UiMyView/BtnSetting\nwait 1\nclick UiMySetting/BtnCheckUpdate\nwait 0.5");
            Assert.Contains("== UiMustUpdate", Lines(game.Show()));
        }

        [Fact]
        public void BoundPhoneShowsInSettings()
        {
            using var game = Profile();
            // Asking for a code with no phone number entered is refused.
            game.Run("click UiMyView/BtnSetting\nwait 1\nclick UiMySetting/BtnBindingPhone\nwait 0.5\nclick UiMyPhone/BtnVerifyCode\nwait 0.5");
            Assert.Contains(Toast("手机号不能为空"), Lines(game.Show()));

            // Worked example: two seconds after the code is sent, the resend label reads 58s.
            game.Run("type UiMyPhone/InputPhone 13800138000\nclick UiMyPhone/BtnVerifyCode\nwait 2");
            var screen = Lines(game.Show());
            Assert.Contains(Toast("验证码发送成功"), screen);
            Assert.Contains("UiMyPhone/TxtVerifyCode [Text] \"58s可重发\"", screen);
            game.Run("type UiMyPhone/InputPassword 123456\nclick UiMyPhone/BtnConfirmLogin\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains(Toast("绑定成功"), screen);
            Assert.DoesNotContain("== UiMyPhone", screen);
            Assert.Contains("UiMySetting/TxtPhone [Text] \"13800138000\"", screen);
            // mobile and code are posted as JSON numbers, not strings.
            Assert.Equal("{\"mobile\":13800138000,\"code\":123456}", game.Body("user/bind_mobile"));

            // A second tap is refused because a phone is already bound.
            game.Run("click UiMySetting/BtnBindingPhone\nwait 0.5");
            Assert.Contains(Toast("已绑定手机号"), Lines(game.Show()));
        }

        [Fact]
        public void InvitePosterSharesToWeChatAndSavesAPhoto()
        {
            using var game = Profile();
            game.Run("click UiMyView/BtnInvite");
            game.Wait(1);
            // After one second, the paging scroll holds three poster pages, the picBase clones.
            Assert.Equal(3, Lines(game.Show()).Count(l => l.StartsWith("UiMyInviteFriend/pagingScroll/picBase(Clone) [Toggle]")));

            // The shares do not show on screen, so the log is read: the two buttons share to scene
            // 0 and scene 1.
            var log = Logged(game, "click UiMyInviteFriend/BtnWechat\nwait 2\nclick UiMyInviteFriend/BtnFriend\nwait 2");
            Assert.Contains("WeChat: image shared to scene 0", log);
            Assert.Contains("WeChat: image shared to scene 1", log);
            game.Run("click UiMyInviteFriend/BtnPhoto\nwait 2");
            // The photo button writes exactly one share_*.png under the session's DataDir/DCIM.
            Assert.Single(Directory.GetFiles(Path.Combine(game.DataDir, "DCIM"), "share_*.png"));
            game.Run("click UiMyInviteFriend/BtnCancel");
            Assert.DoesNotContain("== UiMyInviteFriend", Lines(game.Show()));
        }

        [Fact]
        public void InviteCodeCopiesAndTheInviterCardShowsTheBoundInviter()
        {
            using var game = Profile();
            // Host opens the page directly; the code shown equals the user ID.
            game.Call(typeof(Host), nameof(Host.InviteCode));
            game.Wait(1);
            var screen = Lines(game.Show());
            Assert.Contains("UiMyInvitecode/TxtCode [Text] \"886521\"", screen);
            Assert.Contains("UiMyInvitecode/TxtFriendTwo [Text] \"7\"", screen);
            // The copy is logged as a clipboard write and acknowledged with a toast.
            Assert.Contains("Clipboard: copied \"886521\"", Logged(game, "click UiMyInvitecode/BtnCopy"));
            Assert.Contains(Toast("复制成功"), Lines(game.Show()));

            game.Run("click UiMyInvitecode/BtnMyInviteCode\nwait 1");
            screen = Lines(game.Show());
            Assert.Contains("UiInviterInfo/TxtTitle [Text] \"我的邀请人\"", screen);
            // With no inviter bound, a placeholder name shows and the copy-WeChat button is
            // disabled.
            Assert.Contains("UiInviterInfo/TxtInviterName [Text] \"暂无邀请人\"", screen);
            Assert.Contains("UiInviterInfo/BtnCopyWeChat [Button] disabled", screen);
            game.Run("click UiInviterInfo/BtnClose\nwait 1\nclick UiMyInvitecode/BtnClose");

            // After binding, the page is opened again through Host, and the inviter card must now
            // show the bound inviter's name and WeChat ID.
            game.Run("click UiMyView/BtnBind\nwait 1\ntype UiMyBind/InputNameField 520131\nclick UiMyBind/BtnOK\nwait 1");
            game.Call(typeof(Host), nameof(Host.InviteCode));
            game.Run("wait 1\nclick UiMyInvitecode/BtnMyInviteCode\nwait 0.5");
            screen = Lines(game.Show());
            Assert.Contains("UiInviterInfo/TxtInviterName [Text] \"老李烧烤\"", screen);
            Assert.Contains("UiInviterInfo/TxtWechat [Text] \"wx_laoli\"", screen);
        }

        [Fact]
        public void SigninRowsAndClaim()
        {
            using var game = Profile();
            // Sign-in is opened from the main screen's button, even though the profile tab is on.
            game.Run("click UiNewGameMain/BtnSignin\nwait 1");
            var screen = Lines(game.Show());
            Assert.Contains("UiMySignin/TxtSignNum [Text] \"3天\"", screen);
            Assert.Contains("UiMySignin/TxtProgress [Text] \"1/3\"", screen);
            // Row 0 can be accepted, while row 1, at 3/7, has no accept button.
            Assert.Contains("UiMySignin/cUiList/UiItemSignin0/BtnAccept [Button]", screen);
            Assert.Contains("UiMySignin/cUiList/UiItemSignin1/TxtProgress [Text] \"3/7\"", screen);
            Assert.DoesNotContain(screen, l => l.StartsWith("UiMySignin/cUiList/UiItemSignin1/BtnAccept"));

            game.Run("click UiMySignin/cUiList/UiItemSignin0/BtnAccept\nwait 1");
            Assert.Contains(Toast("领取成功"), Lines(game.Show()));
            // The body is parsed as JSON, and row 0 posts id 1.
            Assert.Equal("1", JsonNode.Parse(game.Body("signin/signin_receive"))["id"].ToString());
            // signin/index must have been requested twice, so the rows are fetched again after the
            // claim.
            Assert.Equal(2, game.Server.Requests.Count(r => r.Endpoint == "signin/index"));
        }

        [Fact]
        public void SocialContactsSaveAndRefuseBothEmpty()
        {
            using var game = Profile();
            game.Run("click UiMyView/BtnSetting\nwait 1\nclick UiMySetting/BtnSocialMng\nclick UiSocialMgr/BtnSocialSetting\nwait 0.5");
            // The WeChat field is filled in from the profile's contact.
            Assert.Contains("UiSocialMes/InputWechatField [InputField] \"wx_xiaowang\"", Lines(game.Show()));
            // Typing nothing clears the WeChat field; with QQ also empty, the save is refused and
            // nothing is posted.
            game.Run("type UiSocialMes/InputWechatField \nclick UiSocialMes/BtnSave\nwait 0.5");
            Assert.Contains(Toast("社交信息不能保存为空"), Lines(game.Show()));
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "user/social_contact");

            // A QQ number alone is enough: the body carries an empty WeChat, the QQ number and
            // is_visible "1".
            game.Run("type UiSocialMes/InputQQField 20240601\nclick UiSocialMes/BtnSave\nwait 1");
            var screen = Lines(game.Show());
            Assert.Contains(Toast("保存成功"), screen);
            Assert.DoesNotContain("== UiSocialMes", screen);
            Assert.Equal("{\"wx_account\":\"\",\"qq_account\":\"20240601\",\"is_visible\":\"1\"}", game.Body("user/social_contact"));
        }

        [Fact]
        public void ProfileWithoutContactsAsksForThemOnceADay()
        {
            // With an empty WeChat contact, the contacts popup is up on the profile tab right
            // after login.
            using var game = Profile(("user/get_info", a => a["data"]["wx_account"] = ""));
            game.Run("click UiSocialMesPopup/BtnSave\nwait 0.5");
            Assert.Contains(Toast("社交信息不能保存为空"), Lines(game.Show()));
            // After the popup is closed, leaving the tab and coming back must not bring it up
            // again.
            game.Run("click UiSocialMesPopup/BtnClose\nwait 1\ntoggle UiBottomToggles/ToggleMy off\ntoggle UiBottomToggles/ToggleMy on\nwait 1");
            Assert.DoesNotContain("== UiSocialMesPopup", Lines(game.Show()));
        }
    }

    /// <summary>
    /// What the prefabs hold and what has no opener in the game's code, made or called inside the game's context
    /// (GameSession.Call), in the frame loop's context.
    /// </summary>
    public static class Host
    {
        /// <summary>The level page's paged list from its prefab: list view, pull script, data manager, row template.</summary>
        public static void LevelList() { List<LvDataMgr, UiItemLevel>("UiMyLevel"); }

        /// <summary>
        /// Builds the same kind of list as LevelList, with LogDataMgr as the data source and
        /// UiItemDetails rows.
        /// </summary>
        public static void DetailList() { List<LogDataMgr, UiItemDetails>("UiBalanceDetail"); }

        /// <summary>
        /// TData is the list's data source and TRow the component of its row template. The panel
        /// must already be open, since GetPanel finds it by name.
        /// </summary>
        static void List<TData, TRow>(string panel) where TData : ScrollDataMgr where TRow : UIElement
        {
            // The object is named "List" because NameRows finds the list by that name, and the
            // printed paths run Panel/List/.
            var go = new UnityEngine.GameObject("List");
            go.transform.SetParent(UIKit.GetPanel(panel).transform);
            var view = go.AddComponent<LoopListView2>();
            var pull = go.AddComponent<PullToLoadMoreScript>();
            pull.mLoopListView = view;
            pull.dataSourceMgr = go.AddComponent<TData>();
            // The template is made inactive and registered as the only prefab entry, so the rows
            // are its clones.
            var row = UnityEngine.Placeholder.Make(typeof(TRow), "ItemPrefab1", go.transform);
            row.SetActive(false);
            view.mItemPrefabDataList.Add(new ItemPrefabConfData { mItemPrefab = row });
        }

        /// <summary>Names the list's rows Row1, Row2, ... so that commands can tell them apart.</summary>
        public static void NameRows(string panel)
        {
            // Call this only after the rows have loaded; it finds the list through the panel's
            // "List" child.
            var view = UIKit.GetPanel(panel).transform.Find("List").GetComponent<LoopListView2>();
            // Rows are named by item index, one-based: item 0 becomes Row1 and item 3 becomes
            // Row4. Only rows currently shown are renamed.
            for (int i = 0; i < view.ShownItemCount; i++) view.GetShownItemByItemIndex(i).gameObject.name = "Row" + (i + 1);
        }

        /// <summary>The invite-code page: nothing in the game's code opens it.</summary>
        public static void InviteCode() { UiCenter.Ins.ShowMyInviteCode(); }
    }
}
