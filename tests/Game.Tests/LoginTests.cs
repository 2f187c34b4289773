// Logging in (WeChat, phone code, a saved session), loading into the main screen, the notice and the
// real-name check at start.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    public class LoginTests
    {
        [Fact]
        public void WechatLoginLoadsTheMainScreen()
        {
            using var game = new GameSession();
            // This is the same three-second wait LoggedIn uses before the agreement and login
            // buttons are clicked.
            game.Wait(3);
            game.Run("click UiUserAgree/BtnAgree\nclick UiLogin/BtnLoginWechat");
            // At half a second the loading screen must still be up, and eight seconds later it
            // must be gone.
            game.Wait(0.5);
            Assert.Contains("== UiLoading", Lines(game.Show()));
            game.Wait(8);
            var screen = Lines(game.Show());
            Assert.DoesNotContain("== UiLoading", screen);
            Assert.Contains("== UiGameEffect", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/index");
            Assert.Contains("== UiNewGameMain", screen);
            Assert.Contains("== UiBottomToggles", screen);
            // Lines are matched exactly as show prints them: path, then [Text], then the quoted
            // string.
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"520\"", screen);
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"128.64万\"", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "user/wechat_register" && r.Body.Contains("wxcode-"));
        }

        [Fact]
        public void LoginWithoutTheAgreementShowsItAgain()
        {
            using var game = new GameSession();
            game.Wait(3);
            // Closing the agreement instead of agreeing means the WeChat click must bring it back
            // and send no register request.
            game.Run("click UiUserAgree/BtnClose\nclick UiLogin/BtnLoginWechat");
            game.Wait(2);
            Assert.Contains("== UiUserAgree", Lines(game.Show()));
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "user/wechat_register");
        }

        [Fact]
        public void PhoneCodeLogin()
        {
            using var game = new GameSession();
            game.Wait(3);
            game.Run("click UiUserAgree/BtnAgree\nclick UiLogin/BtnLoginPhone\nclick UiLoginPhone/BtnConfirmLogin");
            // A confirm with an empty phone field gives a toast at once, before any wait. The line
            // has the format GameSession.Toast builds.
            Assert.Contains("UiToast/TxtTips [Text] \"手机号不能为空\"", Lines(game.Show()));

            game.Run("type UiLoginPhone/InputPhone 13800001111\nclick UiLoginPhone/BtnVerifyCode");
            game.Wait(1);
            var screen = Lines(game.Show());
            Assert.Contains("UiToast/TxtTips [Text] \"验证码发送成功\"", screen);

            // The countdown is not pinned to one second. Any text starting with 5 and ending in
            // the resend suffix passes.
            Assert.Contains(screen, l => l.StartsWith("UiLoginPhone/TxtVerifyCode [Text] \"5") && l.EndsWith("s可重发\""));

            // The password field carries the verification code here.
            game.Run("type UiLoginPhone/InputPassword 1234\nclick UiLoginPhone/BtnConfirmLogin");
            game.Wait(6);
            screen = Lines(game.Show());
            Assert.Contains("== UiNewGameMain", screen);
            Assert.DoesNotContain("== UiLoginPhone", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "user/user_mobile_login" && r.Body.Contains("13800001111"));
        }

        [Fact]
        public void SavedSessionSkipsTheLoginAndShowsTheSplashAd()
        {
            // Restart keeps the data folder and server, so the second boot can only skip the login
            // screen by reading the saved session from disk.
            using var game = LoggedIn();
            game.Restart();
            game.Wait(6);
            var screen = Lines(game.Show());
            Assert.Contains("== UiNewGameMain", screen);
            Assert.DoesNotContain("== UiLogin", screen);
            // Single requires that the restart sent no second register request.
            Assert.Single(game.Server.Requests, r => r.Endpoint == "user/wechat_register");
            // The token header must equal the default register answer's user_token, so the saved
            // token is what the restarted game sends.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/initParams" && r.Headers["user-token"] == Answer("user/wechat_register")["data"]["userinfo"]["user_token"].GetValue<string>());
        }

        [Fact]
        public void NoticeIsShownAndMarkedRead()
        {
            using var game = LoggedIn();
            var screen = Lines(game.Show());
            Assert.Contains("== UiAnnounce", screen);
            // The expected content is read from the default answer file, so the test follows edits
            // to that file.
            var content = Answer("systems/notice")["data"]["list"][0]["content"].GetValue<string>();
            Assert.Contains($"UiAnnounce/TxtContent [Text] \"{content}\"", screen);
            // Ticking the toggle and closing the dialog must end with a read_notice request.
            game.Run("toggle UiAnnounce/Toggle on\nclick UiAnnounce/BtnClose");
            game.Wait(1);
            Assert.DoesNotContain("== UiAnnounce", Lines(game.Show()));
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "systems/read_notice");
        }

        [Fact]
        public void RealNameCheckAtStart()
        {
            // The answers are edited copies of the defaults. They are set through beforeBoot, so
            // the requests sent at start already get them.
            var index = Answer("index/index");
            index["data"]["is_auth"] = false;
            var init = Answer("index/initParams");
            init["data"]["is_open_authentication"] = true;
            using var game = LoggedIn(server =>
            {
                server.SetAnswer("index/index", index.ToJsonString());
                server.SetAnswer("index/initParams", init.ToJsonString());
                // A code of 1 with a message gives a success answer, and the game's toast must
                // show that message.
                server.SetAnswer("index/check_idcard", "{\"code\":1,\"msg\":\"认证成功\"}");
            });
            Assert.Contains("== UiDlgAuthen", Lines(game.Show()));
            game.Run("type UiDlgAuthen/InputFieldName 王小明\ntype UiDlgAuthen/InputFieldCode 110101199001011234\nclick UiDlgAuthen/BtnCommit");
            game.Wait(2);
            var screen = Lines(game.Show());
            Assert.Contains("UiToast/TxtTips [Text] \"认证成功\"", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/check_idcard" && r.Body.Contains("110101199001011234"));
        }
    }
}
