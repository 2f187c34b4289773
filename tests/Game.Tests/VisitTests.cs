// The lucky wheel, the diamond wheel and the street visitors (rich man, courier, scholar, take-out, explorer),
// each started from its button or from the member that its street object calls.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using QFramework;
using QFramework.Example;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    public class VisitTests
    {
        /// <summary>
        /// The coin counter's line on the shown screen, without its value. Tests append the
        /// expected text: "\"129.44万\"" stands for 1,294,400 coins.
        /// </summary>
        const string Coins = "UiNewGameMain/TxtCoinNum [Text] ";

        /// <summary>The home page with one fixed prize for a visitor role (0 courier, 1 take-out, 2 rich man, 3 scholar).</summary>
        static (string, JsonNode) Prize(int role, string type, int num)
        {
            // Answer gives the stock home-page answer as a node that can be edited. LogIn later
            // hands the edited copy to the server before boot.
            var home = Answer("index/index");
            // Replaces the role's whole prize list with one entry whose num is a range with equal
            // ends, so the amount is fixed. Prize(3, "coin", 50) writes "50-50".
            home["data"]["npc_npc"]["role_list"][role]["prize_arr"] = new JsonArray(new JsonObject { ["reward_type"] = type, ["num"] = num + "-" + num });
            return ("index/index", home);
        }

        /// <summary>The home page with every explore card of every level the same: 10 of one type.</summary>
        static (string, JsonNode) Cards(string type)
        {
            var home = Answer("index/index");
            // Walks every card of every level, so whichever card a test flips has the chosen type.
            // The tests use "coin" for a normal run and "bomb" to force the exit dialog.
            foreach (var level in home["data"]["explore_data"]["list"].AsArray())
                foreach (var card in level["list"].AsArray())
                {
                    card["type"] = type;
                    card["number"] = 10;
                }
            return ("index/index", home);
        }

        /// <summary>Boots with the given answers and logs in with WeChat, the agreement ticked: the main screen.</summary>
        static GameSession LogIn(params (string endpoint, JsonNode answer)[] answers)
        {
            // The callback runs before the game boots, so the first home request already gets the
            // patched JSON. Later changes go through game.Server.SetAnswer, as the rich man test
            // does.
            var game = new GameSession(server =>
            {
                foreach (var (endpoint, answer) in answers) server.SetAnswer(endpoint, answer.ToJsonString());
            });
            // The toggle is ticked before the WeChat button is clicked, so login goes ahead with
            // the agreement accepted. The final wait of 8 gives the main screen time to load
            // before the test's own commands.
            game.Run("wait 3\nclick UiUserAgree/BtnAgree\ntoggle UiLogin/Toggle on\nclick UiLogin/BtnLoginWechat\nwait 8");
            return game;
        }

        static string[] Play(GameSession game, string commands)
        {
            // Splits the run's output into single lines, so asserts can match one exact line such
            // as a widget path, its kind and its quoted text.
            return Lines(game.Run(commands));
        }

        /// <summary>Calls the member of Visitors that stands for the button or the street object.</summary>
        static void Open(GameSession game, string visitor)
        {
            // Calls the named static member of Visitors inside the game's context. Callers pass
            // nameof, so a renamed member breaks the build instead of a test run.
            game.Call(typeof(Visitors), visitor);
        }

        [Fact]
        public void LuckyWheelSpinsToAPrizeThatFliesIn()
        {
            var wheel = Answer("lottery/index");
            // Only the prize with id 4 keeps a non-zero probability, so every spin lands on it.
            // The 8000 coins the dialog reports is that prize.
            foreach (var prize in wheel["data"]["list"].AsArray()) prize["probability"] = (int)prize["id"] == 4 ? 1 : 0;
            using var game = LogIn(("lottery/index", wheel));
            var screen = Play(game, "click UiNewGameMain/BtnLuckyWheel\nwait 1\nshow");
            Assert.Contains("UiLuckyWheelView/TxtNum [Text] \"X3\"", screen);
            // The wheel shows eight slots, each with an amount label.
            Assert.Equal(8, screen.Count(l => l.StartsWith("UiLuckyWheelView/mList/UiItemLuckWheel") && l.Contains("/TxtNum")));
            Assert.Contains("UiLuckyWheelView/mList/UiItemLuckWheel3/TxtNum [Text] \"8000\"", screen);

            screen = Play(game, "click UiLuckyWheelView/BtnGo\nwait 6\nshow");
            Assert.Contains("UiDlgGet/TxtGetNum [Text] \"恭喜获得<color=#DF6643>8000</color>金币\"", screen);
            Assert.Contains("UiLuckyWheelView/TxtNum [Text] \"X2\"", screen);
            // The spin alone leaves the counter at 128.64万, because the prize is only paid when
            // the dialog's get button is pressed.
            Assert.Contains(Coins + "\"128.64万\"", screen);
            screen = Play(game, "click UiDlgGet/BtnGet\nwait 8\nshow");
            Assert.DoesNotContain("== UiDlgGet", screen);
            // Collecting adds the prize: 1,286,400 + 8,000 = 1,294,400, shown as 129.44万.
            Assert.Contains(Coins + "\"129.44万\"", screen);

            // closing the dialog gives nothing, and the wheel can spin again
            screen = Play(game, "click UiLuckyWheelView/BtnGo\nwait 6\nclick UiDlgGet/BtnClose\nwait 3\nshow");
            Assert.DoesNotContain("== UiDlgGet", screen);
            Assert.Contains(Coins + "\"129.44万\"", screen);
            Assert.Contains("UiLuckyWheelView/TxtNum [Text] \"X1\"", screen);
            Assert.Contains("UiLuckyWheelView/BtnGo [Button]", screen);
        }

        [Fact]
        public void LuckyWheelWithoutTicketsOffersAnAd()
        {
            var home = Answer("index/index");
            // With no tickets in the home answer, Go opens the ad tip instead of spinning.
            // videos_number keeps its stock value, which the tip reports as 5 views left today.
            home["data"]["lottery"]["lottery_number"] = 0;
            using var game = LogIn(("index/index", home));
            var screen = Play(game, "click UiNewGameMain/BtnLuckyWheel\nwait 1\nclick UiLuckyWheelView/BtnGo\nwait 1\nshow");
            Assert.Contains("UiLuckyWheelTip/TxtTip [Text] \"观看视频可获得<color=#FF3B5B>5</color>张转盘券\\n今日还可观看5次\"", screen);

            screen = Play(game, "click UiLuckyWheelTip/BtnWatch\nwait 3\nshow");
            Assert.DoesNotContain("== UiLuckyWheelTip", screen);
            Assert.Contains("UiToast/TxtTips [Text] \"获得转盘券X5\"", screen);
            Assert.Contains("UiLuckyWheelView/TxtNum [Text] \"X5\"", screen);
            // Watching grants 5 tickets locally and reports the ad with ads_type draw_addtimes.
            Assert.Contains("\"ads_type\":\"draw_addtimes\"", game.Body("report/adsup"));
        }

        [Fact]
        public void LuckyWheelWithoutTicketsOrAdsSaysComeTomorrow()
        {
            var home = Answer("index/index");
            home["data"]["lottery"]["lottery_number"] = 0;
            // With no tickets and no ad views left, Go only shows the come-tomorrow toast and
            // never opens the ad tip.
            home["data"]["lottery"]["videos_number"] = 0;
            using var game = LogIn(("index/index", home));
            var screen = Play(game, "click UiNewGameMain/BtnLuckyWheel\nwait 1\nclick UiLuckyWheelView/BtnGo\nwait 0.5\nshow");
            Assert.Contains("UiToast/TxtTips [Text] \"明日再来\"", screen);
            Assert.DoesNotContain("== UiLuckyWheelTip", screen);
        }

        [Fact]
        public void DiamondWheelSpinsToTheServersPrize()
        {
            using var game = LogIn();
            // Nothing in the game opens the diamond wheel, so the test reaches it through its view
            // model's entry.
            Open(game, nameof(Visitors.DiamondWheel));
            // TogOne picks the first tier; BtnTips opens the invite rule that explains how points
            // are earned.
            var screen = Play(game, "wait 1\ntoggle UiLuckyWheelJewel/TogOne on\nwait 1\nclick UiLuckyWheelJewel/BtnTips\nwait 1\nshow");
            Assert.Contains("UiDlgTipsInfoDraw/TxtTips [Text] \"每邀请1位好友可得10积分\"", screen);
            screen = Play(game, "click UiDlgTipsInfoDraw/BtnClose\nwait 1\nclick UiLuckyWheelJewel/BtnGo\nwait 1\nshow");
            Assert.DoesNotContain("== UiDlgTipsInfoDraw", screen);
            // The account starts with 30 points. The first tier costs 10, which the confirm dialog
            // below states before anything is spent.
            Assert.Contains("UiLuckyWheelJewel/TxtCoin [Text] \"当前积分：<color=#FF3B5B>30分</color>\"", screen);
            Assert.Contains("UiLuckyWheelJewel/mList/UiItemLuckWheel7/TxtNum [Text] \"20\"", screen);
            Assert.Contains("UiDlgTipsOnDraw/TxtGetNum [Text] \"即将消耗<color=#FC351B>10</color>分开启\\n初级大转盘\"", screen);

            screen = Play(game, "click UiDlgTipsOnDraw/BtnGet\nwait 6\nshow");
            // The request names only the tier chosen by TogOne ("1"). The prize itself comes from
            // the server's answer, here 5 diamonds.
            Assert.Equal("{\"type\":\"1\"}", game.Body("diamondlottery/get_reward"));
            Assert.Contains("UiDlgGet/TxtGetNum [Text] \"恭喜获得<color=#DF6643>5</color>钻石\"", screen);
            // After the spin the points read 20, that is 30 minus the first tier's 10.
            Assert.Contains("UiLuckyWheelJewel/TxtCoin [Text] \"当前积分：<color=#FF3B5B>20分</color>\"", screen);
            screen = Play(game, "click UiDlgGet/BtnGet\nwait 3\nshow");
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"525\"", screen);

            // the top tier needs 100 points
            screen = Play(game, "toggle UiLuckyWheelJewel/TogThree on\nwait 1\nclick UiLuckyWheelJewel/BtnGo\nwait 1\nclick UiDlgTipsOnDraw/BtnGet\nwait 1\nshow");
            Assert.Contains("UiToast/TxtTips [Text] \"积分不足\"", screen);
            Assert.Single(game.Server.Requests, r => r.Endpoint == "diamondlottery/get_reward");
        }

        [Fact]
        public void RichVisitorGivesDiamondsForAnAd()
        {
            // Role 2 is the rich man; his prize is fixed at 10 diamonds.
            using var game = LogIn(Prize(2, "diamond", 10));
            // Set after boot so that only the diamondsup report gets this answer. Its diamond
            // value of 530 is what the main screen is expected to show after collecting.
            game.Server.SetAnswer("report/diamondsup", "{\"code\":1,\"msg\":\"\",\"data\":{\"diamond\":530}}");
            Open(game, nameof(Visitors.RichMan));
            var screen = Play(game, "wait 1\nclick UiMillionaire/BtnWatch\nwait 3\nshow");
            Assert.DoesNotContain("== UiMillionaire", screen);
            Assert.Contains("UiMillionaireGet/TxtGetNum [Text] \"钻石+10\"", screen);
            Assert.Contains("\"ads_id\"", game.Body("report/get_rich_reward"));

            screen = Play(game, "click UiMillionaireGet/BtnGet\nwait 3\nshow");
            Assert.DoesNotContain("== UiMillionaireGet", screen);
            // The report body is compared as an exact string, so any change to its format fails
            // the test.
            Assert.Equal("{\"updata\":\"3:10\"}", game.Body("report/diamondsup"));
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"530\"", screen);
        }

        [Fact]
        public void CourierParcelOpensThenCountsDownAndIsCollected()
        {
            using var game = LogIn();
            Open(game, nameof(Visitors.Courier));
            var screen = Play(game, "wait 1\nshow");
            Assert.Contains("UiEMSView/TxtTip [Text] \"找找哪个是你的？\"", screen);
            Assert.Contains("UiEMSView/BtnTwo [Button]", screen);

            // Opening a parcel sends role/open_courier, removes that parcel's button, shows its
            // 6400 reward and starts a 10 s countdown with an ad button beside it.
            screen = Play(game, "click UiEMSView/BtnTwo\nwait 1\nshow");
            Assert.Contains("role/open_courier", game.Server.Requests.Select(r => r.Endpoint));
            Assert.DoesNotContain("UiEMSView/BtnTwo [Button]", screen);
            Assert.Contains("UiEMSView/RewardTxtTwo [Text] \"6400\"", screen);
            Assert.Contains("UiEMSView/TxtCD [Text] \"<color=#FF7F31>10s</color>\"", screen);
            Assert.Contains("UiEMSView/BtnWatch [Button]", screen);

            // Another parcel after the first only shows a toast. The 12 s wait outlasts the 10 s
            // countdown, after which the collect button appears.
            screen = Play(game, "click UiEMSView/BtnOne\nwait 12\nshow");
            Assert.Contains("UiToast/TxtTips [Text] \"这个快递好像不是你的\"", screen);
            Assert.Contains("UiEMSView/BtnGet [Button]", screen);
            screen = Play(game, "click UiEMSView/BtnGet\nwait 8\nshow");
            Assert.DoesNotContain("== UiEMSView", screen);
            Assert.Contains(Coins + "\"129.28万\"", screen);
        }

        [Fact]
        public void CourierAdLetsEveryParcelBeOpenedBeforeCollecting()
        {
            using var game = LogIn();
            Open(game, nameof(Visitors.Courier));
            // After the ad, the collect button refuses while parcels are still unopened, and the
            // ad report carries an ads_id.
            var screen = Play(game, "wait 1\nclick UiEMSView/BtnOne\nwait 1\nclick UiEMSView/BtnWatch\nwait 3\nclick UiEMSView/BtnGet\nwait 0.5\nshow");
            Assert.Contains("\"ads_id\"", game.Body("report/get_express_out"));
            Assert.Contains("UiToast/TxtTips [Text] \"你还有未领取的快递！\"", screen);

            screen = Play(game, "click UiEMSView/BtnTwo\nwait 1\nclick UiEMSView/BtnThree\nwait 1\nshow");
            // Each parcel opened after the ad asks the server for its reward, so two more parcels
            // make two get_more_courier requests.
            Assert.Equal(2, game.Server.Requests.Count(r => r.Endpoint == "role/get_more_courier"));
            Assert.Contains("UiEMSView/RewardTxtThree [Text] \"3\"", screen);
            screen = Play(game, "click UiEMSView/BtnGet\nwait 1\nshow");
            Assert.DoesNotContain("== UiEMSView", screen);
        }

        [Fact]
        public void ScholarQuizWrongAnswerThenRightAnswerAndItsReward()
        {
            using var game = LogIn(Prize(3, "coin", 50));
            Open(game, nameof(Visitors.Scholar));
            var screen = Play(game, "wait 1\nshow");
            Assert.Contains("UiQuestionView/TxtQuestion [Text] \"北京炸酱面的酱主要用什么做？\"", screen);
            Assert.Contains("UiQuestionView/mList/UiItemQuestionInfo0/TxtQuestion [Text] \"黄酱\"", screen);
            Assert.Contains("UiQuestionView/TxtTip [Text] \"答对获得<color=#ff0b0b>8000金币</color>\"", screen);

            // toggle02 is the wrong answer to the first question. The quiz window closes at once
            // with a toast.
            screen = Play(game, "toggle UiQuestionView/toggle02 on\nwait 1\nshow");
            Assert.DoesNotContain("== UiQuestionView", screen);
            Assert.Contains("UiToast/TxtTips [Text] \"回答错误\"", screen);

            // The next visit brings the next question with its toggles reset. This time toggle02
            // is the right answer.
            Open(game, nameof(Visitors.Scholar));
            screen = Play(game, "wait 1\nshow");
            Assert.Contains("UiQuestionView/TxtQuestion [Text] \"煎饼果子起源于哪座城市？\"", screen);
            Assert.Contains("UiQuestionView/toggle02 [Toggle] off", screen);
            screen = Play(game, "toggle UiQuestionView/toggle02 on\nwait 1\nshow");
            Assert.Contains("UiQuestionGet/TxtGetTip [Text] \"恭喜获得8000金币\"", screen);
            screen = Play(game, "click UiQuestionGet/BtnGet\nwait 8\nshow");
            Assert.DoesNotContain("== UiQuestionGet", screen);
            // 1,286,400 + 8,000 = 1,294,400 coins, shown as 129.44万.
            Assert.Contains(Coins + "\"129.44万\"", screen);
        }

        [Fact]
        public void TakeOutRewardForAnAdFliesIn()
        {
            using var game = LogIn(Prize(1, "coin", 30));
            Open(game, nameof(Visitors.TakeOut));
            var screen = Play(game, "wait 1\nshow");
            // The tip shows the take-out's 4800-coin earnings before the ad is watched.
            Assert.Contains("UiTakeOutTip/TxtTip [Text] \"这单外卖获得了<color=#D4332B>4800金币</color>收益\"", screen);

            screen = Play(game, "click UiTakeOutTip/BtnWatch\nwait 3\nshow");
            Assert.DoesNotContain("== UiTakeOutTip", screen);
            Assert.Contains("UiTakeoutGet/TxtGetCoin [Text] \"4800\"", screen);
            Assert.Contains("\"ads_id\"", game.Body("report/get_waimai_reward"));
            screen = Play(game, "click UiTakeoutGet/BtnGet\nwait 8\nshow");
            Assert.DoesNotContain("== UiTakeoutGet", screen);
            // 1,286,400 + 4,800 = 1,291,200 coins, shown as 129.12万.
            Assert.Contains(Coins + "\"129.12万\"", screen);
        }

        [Fact]
        public void ExploreRunFlipsACardGoesOnAndCollects()
        {
            var reward = Answer("explore/reward");
            // The explore reward answer adds 10 coins and no prosperity.
            reward["data"]["add_coin"] = 10;
            reward["data"]["add_prosperity"] = 0;
            using var game = LogIn(Cards("coin"), ("explore/reward", reward));
            Open(game, nameof(Visitors.Explorer));
            var screen = Play(game, "wait 1\nclick UiExlporeView/BtnExlpore\nwait 1\nshow");
            // Each level deals four cards face down, and the run starts on level 1 of 9.
            Assert.Equal(4, screen.Count(l => l.EndsWith("/BtnOpen [Button]")));
            Assert.Contains("UiExlporeDrawView/TxtCurLevel [Text] \"1/9\"", screen);

            // Flipping a coin card reports it, moves on to level 2 and deals four new cards. The 6
            // s wait covers the flip.
            screen = Play(game, "click UiExlporeDrawView/mList/UiItemExporeCard2/BtnOpen\nwait 6\nshow");
            Assert.Contains("report/exploreup", game.Server.Requests.Select(r => r.Endpoint));
            Assert.Contains("UiExlporeDrawView/TxtCurLevel [Text] \"2/9\"", screen);
            Assert.Contains("UiExlporeDrawView/TxtRewardCoinNum [Text] \"X1600\"", screen);
            Assert.Equal(4, screen.Count(l => l.EndsWith("/BtnOpen [Button]")));

            // Collecting mid-run first asks for confirmation in the exit tip; OK then lists the
            // gathered 1600 coins.
            screen = Play(game, "click UiExlporeDrawView/BtnGetReward\nwait 1\nclick UiExlporeExitTip/BtnOK\nwait 1\nshow");
            Assert.Contains("UiExlporeGetReward/mList/UiItemExlporeExitCard0/TxtRewardCoinNum [Text] \"x1600\"", screen);
            screen = Play(game, "click UiExlporeGetReward/BtnOK\nwait 8\nshow");
            // The reward request sends the run's totals as strings. The main screen then shows
            // 128.80万 coins and 523 diamonds.
            Assert.Equal("{\"coin\":\"10\",\"diamond\":\"0\",\"prosperity\":\"0\"}", game.Body("explore/reward"));
            Assert.DoesNotContain("== UiExlporeDrawView", screen);
            Assert.Contains(Coins + "\"128.80万\"", screen);
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"523\"", screen);
        }

        [Fact]
        public void ExploreBombIsRevivedByAnAdOrAbandoned()
        {
            using var game = LogIn(Cards("bomb"));
            Open(game, nameof(Visitors.Explorer));
            // A bomb opens the exit dialog and disables collecting until the player revives or
            // gives up.
            var screen = Play(game, "wait 1\nclick UiExlporeView/BtnExlpore\nwait 1\nclick UiExlporeDrawView/mList/UiItemExporeCard1/BtnOpen\nwait 4\nshow");
            Assert.Contains("UiExlporeExit/BtnResurgence [Button]", screen);
            Assert.Contains("UiExlporeDrawView/BtnGetReward [Button] disabled", screen);

            // Reviving goes through an ad whose ads_id is sent to explore/relieve. The bomb card
            // disappears while the other cards stay, and collecting works again.
            screen = Play(game, "click UiExlporeExit/BtnResurgence\nwait 3\nshow");
            Assert.Contains("\"ads_id\"", game.Body("explore/relieve"));
            Assert.DoesNotContain("== UiExlporeExit", screen);
            Assert.DoesNotContain(screen, l => l.Contains("UiItemExporeCard1/"));
            Assert.Contains("UiExlporeDrawView/mList/UiItemExporeCard0/BtnOpen [Button]", screen);
            Assert.Contains("UiExlporeDrawView/BtnGetReward [Button]", screen);

            // Giving up at a second bomb closes the draw view with a toast, and no explore/reward
            // request is ever made.
            screen = Play(game, "click UiExlporeDrawView/mList/UiItemExporeCard0/BtnOpen\nwait 4\nclick UiExlporeExit/BtnAbandon\nwait 1\nshow");
            Assert.DoesNotContain("== UiExlporeDrawView", screen);
            Assert.Contains("UiToast/TxtTips [Text] \"您放弃了本次探索\"", screen);
            Assert.DoesNotContain("explore/reward", game.Server.Requests.Select(r => r.Endpoint));
        }
    }

    /// <summary>
    /// What the Map scene's street objects call on a tap (run inside the game's context): the rich man, courier,
    /// scholar, take-out bubble and explorer; and the diamond wheel's entry, which nothing in the game opens.
    /// </summary>
    public static class Visitors
    {
        /// <summary>
        /// Each member makes one call into the game: a view model's ShowUi, a singleton's show
        /// method, or BlackBg.Push for the explore view. The tests reach these members only through
        /// Open.
        /// </summary>
        public static void DiamondWheel() { VmCenter.GetVm<VmLuckyWheelJewel>().ShowUi(); }
        public static void RichMan() { Singleton<WebCenter>.Instance.ShowMillionaire(); }
        public static void Courier() { Singleton<UiCenter>.Instance.ShowEMSView(); }
        public static void Scholar() { Singleton<UiCenter>.Instance.ShowQuestion(); }
        public static void TakeOut() { VmCenter.GetVm<VmTakeOutTip>().ShowUi(); }
        public static void Explorer() { BlackBg.Push<UiExlporeView>(); }
    }
}
