// J2-J6: logging in (WeChat, phone code, a saved session) and loading into the main screen with its notice.
using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        static string[] Lines(string output) { return output.Split('\n', StringSplitOptions.RemoveEmptyEntries); }

        [Fact]
        public void WechatLoginLoadsTheMainScreen()
        {
            using var game = new GameSession();
            game.Wait(3);
            game.Run("toggle UiLogin/Toggle on\nclick UiLogin/BtnLoginWechat");
            game.Wait(6);
            var screen = Lines(game.Show());
            Assert.Contains("== UiNewGameMain", screen);
            Assert.Contains("== UiBottomToggles", screen);
            Assert.Contains(screen, l => l.StartsWith("UiNewGameMain/TxtDiamondNum [Text] \"520\""));
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "user/wechat_register" && r.Body.Contains("wxcode-"));
        }
    }
}
