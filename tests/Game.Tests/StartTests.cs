// The start and the version check, from AppStart to the login screen or the must-update screen.
using System;
using System.Linq;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootsToTheLoginScreen()
        {
            // Each test builds its own GameSession and disposes it at the end, so no server
            // answers or screen state carry over between tests.
            using var game = new GameSession();
            game.Wait(3);
            var screen = Lines(game.Show());
            Assert.Contains("== UiLogin", screen);
            Assert.Contains("UiLogin/BtnLoginWechat [Button]", screen);
            Assert.Contains("== UiUserAgree", screen);
            // The login screen alone does not prove the version check ran, so the request log must
            // also show the initParams call.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/initParams");
        }

        [Theory]
        [InlineData("9.9.9")]
        [InlineData("1.1")]
        public void NewerServerVersionAsksForTheUpdate(string version)
        {
            // Only the version field of the stock initParams answer is replaced, so the rest of
            // the startup data stays valid.
            var answer = Answer("index/initParams");
            answer["data"]["version"] = version;
            // The override is set in the constructor callback, before the first request is served.
            using var game = new GameSession(server => server.SetAnswer("index/initParams", answer.ToJsonString()));
            game.Wait(3);
            var screen = Lines(game.Show());
            Assert.Contains("== UiMustUpdate", screen);
            Assert.DoesNotContain("== UiLogin", screen);
            Assert.Contains("UiMustUpdate/BtnUpdate [Button]", screen);

            Assert.Equal("", game.Run("click UiMustUpdate/BtnUpdate"));
            game.Wait(3);
            // After the update click and the wait, the progress slider must read 1.
            Assert.Contains("UiMustUpdate/Progress [Slider] 1", Lines(game.Show()));
        }
    }
}
