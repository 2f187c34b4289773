// The main screen: its figures, tabs, guide, the hold buttons, the reward-ad jobs and the screens its buttons open.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    /// <summary>
    /// Each test starts its own GameSession and drives it with text commands such as click, press,
    /// release, toggle, type and wait. It then checks the lines Show prints, in the form
    /// "Panel/Path [Kind] value", where a line "== Panel" marks an open panel. Server traffic is
    /// checked through game.Server.Requests.
    /// </summary>
    public class MainTests
    {
        /// <summary>The default answer of an endpoint, edited.</summary>
        static void Answer(GameServer.Server server, string endpoint, Action<JsonNode> edit)
        {
            // Loads the endpoint's default JSON through GameSession.Answer. The call is qualified
            // because this class's own Answer hides the statically imported one; the edit then
            // changes the node in place before it is serialized.
            var node = GameSession.Answer(endpoint);
            edit(node);
            // Every caller here uses this inside the answers callback passed to LoggedIn, so the
            // edited answer is registered before the session logs in.
            server.SetAnswer(endpoint, node.ToJsonString());
        }

        /// <summary>Logs in with WeChat into the main screen; closes the notice and, unless kept, the offline earnings.</summary>
        static GameSession LoggedIn(Action<GameServer.Server> answers = null, bool keepOffline = false)
        {
            // answers may be null, which is the default, and is handed on to GameSession.LoggedIn
            // unchanged.
            var game = GameSession.LoggedIn(answers);
            // The notice panel is dismissed on every login, so tests start from the main screen.
            game.Run("click UiAnnounce/BtnClose\nwait 1");
            // keepOffline leaves the offline-earnings panel up for the test that claims it through
            // the ad.
            if (!keepOffline) game.Run("click UiOnLineBack/BtnClose\nwait 1");
            return game;
        }

        /// <summary>A novice: not yet a seller, below 100 prosperity, a booth to rent and too few coins for it.</summary>
        static void Novice(GameServer.Server server)
        {
            // Edits only the index/index answer: the player is not a seller, has 500 coins and
            // prosperity 50, and booth 0 is unrented. The guide test relies on these values to
            // show the rent step and to make the rent fail for lack of coins.
            Answer(server, "index/index", n =>
            {
                n["data"]["possession"]["is_seller"] = false;
                n["data"]["possession"]["coin"] = 500;
                n["data"]["street"]["prosperity"] = 50;
                n["data"]["booth"][0]["status"] = false;
            });
        }

        /// <summary>
        /// This is public and static so that game.Call can read Unity's time scale from inside the
        /// game's context. The speed test expects 3 while the button is held and 1 after release.
        /// </summary>
        public static float TimeScale() { return UnityEngine.Time.timeScale; }

        /// <summary>What the prefab holds on the rank view's first tab: the list view with its row template, pull-to-load and the rank data.</summary>
        public static void JoinRankList()
        {
            // The rank panel must already be open, because GetPanel looks it up; the test calls
            // this only after clicking BtnRank.
            var scroll = QFramework.UIKit.GetPanel<QFramework.Example.UiRankView>().ScrollView0.gameObject;
            // The list view, pull script and data manager all go on ScrollView0's own GameObject,
            // so the cloned rows print under UiRankView/ScrollView0.
            var list = scroll.AddComponent<SuperScrollView.LoopListView2>();
            // The template row carries a UiItemRank and the name ItemPrefab1, so its clones appear
            // as ItemPrefab1(Clone) in the asserted paths.
            var row = UnityEngine.Placeholder.Make(typeof(QFramework.Example.UiItemRank), "ItemPrefab1", scroll.transform);
            // The template is kept inactive because it serves as the prefab the list clones from,
            // not as a row itself.
            row.SetActive(false);
            // Three null entries fill the row's sprite list; only the count is supplied, not any
            // images.
            row.GetComponent<QFramework.Example.UiItemRank>().sprites.AddRange(new UnityEngine.Sprite[3]);
            // The template is registered as the list's only prefab entry, so every row the list
            // view makes is a clone of it.
            list.mItemPrefabDataList.Add(new SuperScrollView.ItemPrefabConfData { mItemPrefab = row });
            // Pull-to-load is bound to this list view and given a RankDataMgr as its data source.
            // After the following one-second wait, the test expects a request to index/rank.
            var pull = scroll.AddComponent<SuperScrollView.PullToLoadMoreScript>();
            pull.mLoopListView = list;
            pull.dataSourceMgr = scroll.AddComponent<SuperScrollView.RankDataMgr>();
        }

        [Fact]
        public void NoviceGuideLocksTheTabsRefusesARentWithoutCoinsAndSkips()
        {
            // Novice is passed as the answers callback, so the session logs in as a player still
            // in the guide.
            using var game = LoggedIn(Novice);
            var screen = Lines(game.Show());
            Assert.Contains("UiNewGuide/TxtStep [Text] \"点击空地, 租下第一个摊位\"", screen);
            // The offline-earnings panel must be gone once LoggedIn has issued its close click.
            Assert.DoesNotContain("== UiOnLineBack", screen);

            // BtnMask covers the bottom tabs while the guide runs, so a tap shows the
            // finish-the-tutorial toast instead of switching tabs.
            game.Run("click UiBottomToggles/BtnMask");
            Assert.Contains("UiToast/TxtTips [Text] \"请先完成新手教程！\"", Lines(game.Show()));
            // With only 500 coins, the rent is refused with the not-enough-coins toast.
            game.Run("click UiNewGuide/BtnRent\nwait 0.2");
            Assert.Contains("UiToast/TxtTips [Text] \"金币不足\"", Lines(game.Show()));

            // Skipped, the game goes on as for a player past the guide: the tabs unlocked.
            game.Run("click UiNewGuide/BtnSkip\nwait 1");
            // After the skip, the guide panel and the tab mask must both be gone, and the skip
            // must have been posted to index/skip_novice.
            screen = Lines(game.Show());
            Assert.DoesNotContain("== UiNewGuide", screen);
            Assert.DoesNotContain("UiBottomToggles/BtnMask [Button]", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/skip_novice");
        }

        [Fact]
        public void HoldingConsumeTurnsCoinsIntoProsperity()
        {
            using var game = LoggedIn();
            // The button is held for one second, then released. Worked example: 128.64万 coins less
            // 6000 gives 128.04万, and prosperity goes from 398 to 399.
            game.Run("press UiNewGameMain/BtnExConsume\nwait 1\nrelease UiNewGameMain/BtnExConsume\nwait 1");
            var screen = Lines(game.Show());
            // one upgrade a press: 6000 coins for one prosperity; past 100 the draw tip names the next hundred
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"128.04万\"", screen);
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"399\"", screen);
            Assert.Contains("UiDlgTipsOnProspectAdd/TxtTipsMiddle [Text] \"繁荣度到达<color=#ff0000FF>400</color>\\n可获得一种小吃\"", screen);
        }

        [Theory]
        [InlineData("coin", 100, "== UiToast")]
        [InlineData("rand_num", 2, "== UiSnackDraw")]
        public void ConsumeRefusesWithTooFewCoinsAndDrawsPastTheThreshold(string field, int value, string opens)
        {
            // Each row edits one possession field. 100 coins is below the 6000 that one consume
            // costs; rand_num 2 makes the press open the snack draw instead.
            using var game = LoggedIn(s => Answer(s, "index/index", n => n["data"]["possession"][field] = value));
            // The coin line is captured before the press, so the later Contains proves the balance
            // did not change.
            var coins = Lines(game.Show()).Single(l => l.StartsWith("UiNewGameMain/TxtCoinNum "));
            // Press and release come with no wait between them, which makes a single tap.
            game.Run("press UiNewGameMain/BtnExConsume\nrelease UiNewGameMain/BtnExConsume\nwait 1");
            var screen = Lines(game.Show());
            // opens is the panel marker each row expects: the toast when coins are too few, the
            // draw screen when rand_num is set.
            Assert.Contains(opens, screen);
            Assert.Contains(coins, screen);
            // Prosperity stays at 398 in both rows, so neither case counts an upgrade.
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"398\"", screen);
            if (field == "coin") Assert.Contains("UiToast/TxtTips [Text] \"金币不足！\"", screen);
        }

        /// <summary>A tap on the level-up mark over a booth (the Map scene's UiItemGameLvUp).</summary>
        public static void ShowBoothUpLevel(int type)
        {
            // type indexes mUserInfo.boothList. The method is public and static so game.Call can
            // run it inside the game; the test passes 5, the booth it set to level 9.
            VmCenter.GetVm<QFramework.Example.VmBoothUpLevel>().ShowBoothUpLevel(DataMng.Instance.mUserInfo.boothList[type]);
        }

        [Fact]
        public void UpgradeToAStarLevelAsksTheServerThenShowsTheStar()
        {
            // Booth 5 starts at level 9, so a single upgrade takes it to level 10.
            using var game = LoggedIn(s => Answer(s, "index/index", n => n["data"]["booth"][5]["level"] = 9));
            // Opens the upgrade panel the same way a tap on the booth's level-up mark would.
            game.Call(typeof(MainTests), nameof(ShowBoothUpLevel), 5);
            game.Run("wait 1\nclick UiBoothUpLevel/BtnEx\nwait 1");
            var screen = Lines(game.Show());
            Assert.Contains("UiBoothUpStar/TxtStar [Text] \"星级：1\"", screen);
            Assert.Contains("UiBoothUpStar/TxtPrice [Text] \"150\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtCurLevel [Text] \"等级:10\"", screen);
            // the fee of level 9 (5400, set at load) is paid; level 10's star adds 30 to the price and 600 to the fee
            Assert.Contains("UiBoothUpLevel/TxtNeedPrice [Text] \"6000\"", screen);
            // Worked example: 1,286,400 coins less the 5400 fee is 1,281,000, shown as 128.10万.
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"128.10万\"", screen);
            // The upgrade is posted with the new level, 10, in the body.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "booth/upgrade_booth" && r.Body.Contains("\"level\":10"));
        }

        [Fact]
        public void HoldingAddSpeedSpendsPowerAndAnAdRefillsIt()
        {
            using var game = LoggedIn();
            // The press is held across the wait, and while it is held the game runs at three times
            // normal speed.
            game.Run("press UiNewGameMain/AddSpeed\nwait 1");
            Assert.Equal(3f, game.Call(typeof(MainTests), nameof(TimeScale)));
            var bar = Lines(game.Show()).Single(l => l.StartsWith("UiNewGameMain/Bar "));
            // The bar's fill is the last word of its line; after one second of holding it must be
            // below 1.
            Assert.True(float.Parse(bar.Split(' ').Last()) < 1f, bar);

            // After four more seconds of holding, the release must bring the time scale back to 1
            // and leave the watch-ad dialog for speed on screen.
            game.Run("wait 4\nrelease UiNewGameMain/AddSpeed");
            Assert.Equal(1f, game.Call(typeof(MainTests), nameof(TimeScale)));
            Assert.Contains("UiDlgWatchAdsForAddSpeed/BtnWatch [Button]", Lines(game.Show()));

            // After the ad, the refill toast shows, the bar reads full again and index/add_power
            // is posted with the number the body is checked for.
            game.Run("click UiDlgWatchAdsForAddSpeed/BtnWatch\nwait 2");
            var screen = Lines(game.Show());
            Assert.Contains("UiToast/TxtTips [Text] \"能量已补满\"", screen);
            Assert.Contains("UiNewGameMain/Bar [Image] 1", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/add_power" && r.Body.Contains("945000116"));
        }

        [Fact]
        public void FreeCoinsComeAfterTheAdAndFlyIn()
        {
            using var game = LoggedIn();
            // Tapping BtnGetCoin plays the ad first; the reward tip appears and index/revice_coin
            // is posted only after the ad.
            game.Run("click UiNewGameMain/BtnGetCoin\nwait 2");
            Assert.Contains("UiGetCoinTip/TxtTip [Text] \"恭喜获得<color=#D4332B>8000</color>金币\"", Lines(game.Show()));
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/revice_coin" && r.Body.Contains("945000101"));

            // BtnOK starts the coins' fly-in, and the four-second wait lets it finish. Worked
            // example: 128.64万 plus 8000 is 129.44万.
            game.Run("click UiGetCoinTip/BtnOK\nwait 4");
            var screen = Lines(game.Show());
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"129.44万\"", screen);
            // After the claim, BtnGetCoin is replaced by its countdown form, BtnGetCoinTime.
            Assert.Contains("UiNewGameMain/BtnGetCoinTime [Button]", screen);
            Assert.DoesNotContain("UiNewGameMain/BtnGetCoin [Button]", screen);
        }

        [Theory]
        [InlineData(3, "Tencent.GDT.GDTSDKManager")]
        [InlineData(2, "ByteDance.Union.ABUAdSDK")]
        [InlineData(4, "KsAd.KsAdSDK")]
        public void FailedAdGivesTheButtonBackAndIsReportedOnce(int platform, string sdk)
        {
            // rotation becomes a one-element array, so only the given platform's stub SDK is asked
            // for the ad.
            using var game = LoggedIn(s => Answer(s, "index/index", n => n["data"]["ads_play"]["rotation"] = new JsonArray(platform)));
            // The stub type is found in the Stubs assembly loaded in the game's context, and its
            // static FailNext flag makes that SDK's next ad fail.
            game.Load("Stubs").GetType(sdk).GetField("FailNext").SetValue(null, true);
            game.Run("click UiNewGameMain/BtnGetCoin\nwait 2");
            var screen = Lines(game.Show());
            // The failure must give BtnGetCoin back and leave neither the reward tip nor the
            // waiting panel on screen.
            Assert.Contains("UiNewGameMain/BtnGetCoin [Button]", screen);
            Assert.DoesNotContain("== UiGetCoinTip", screen);
            Assert.DoesNotContain("== UiAdsWaite", screen);
            // Exactly one ads/push report must be sent, with the platform number as a string in
            // type, and no reward may be requested.
            var push = Assert.Single(game.Server.Requests, r => r.Endpoint == "ads/push");
            Assert.Contains($"\"type\":\"{platform}\"", push.Body);
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "index/revice_coin");

            // A second tap must now bring up the tip, so the test relies on FailNext failing only
            // one ad.
            game.Run("click UiNewGameMain/BtnGetCoin\nwait 2");
            Assert.Contains("== UiGetCoinTip", Lines(game.Show()));
        }

        [Fact]
        public void DoubleIncomeStartsItsCountdown()
        {
            using var game = LoggedIn();
            // Opens the double-income dialog, watches its ad, then waits two seconds for the
            // success tip.
            game.Run("click UiNewGameMain/BtnDouble\nwait 1\nclick UiDoubleGet/BtnWatch\nwait 2");
            var screen = Lines(game.Show());
            Assert.Contains("UiDoubleGetSucceedTip/TxtTip [Text] \"翻倍收益将持续30分钟\"", screen);
            // the countdown runs on the clock: 30 minutes less the few seconds the test took
            Assert.Matches("\"(30:00|29:[45]\\d)\"$", screen.Single(l => l.StartsWith("UiNewGameMain/TxtDoubleTime ")));
            // The ad is reported to report/adsup with double_earntime in the body.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "report/adsup" && r.Body.Contains("double_earntime"));
        }

        [Fact]
        public void OfflineEarningsArePaidAfterTheAd()
        {
            using var game = LoggedIn(keepOffline: true);
            var screen = Lines(game.Show());
            // Worked example: 1.60万 taken threefold gives 4.80万 after the ad, and 128.64万 plus
            // 4.80万 is 133.44万.
            Assert.Contains("UiOnLineBack/TxtGetCoinNum [Text] \"1.60万\"", screen);
            Assert.Contains("UiOnLineBack/TxtBei [Text] \"3倍领取\"", screen);

            game.Run("click UiOnLineBack/BtnWatch\nwait 2");
            Assert.Contains("UiLuckyWheelGetReward/TxtGetNum [Text] \"恭喜获得金币<color=#DF6643>+4.80万</color>\"", Lines(game.Show()));
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/offline_profit" && r.Body.Contains("945000100"));
            // The four-second wait lets the coins fly in before the balance is read.
            game.Run("click UiLuckyWheelGetReward/BtnOk\nwait 4");
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"133.44万\"", Lines(game.Show()));
        }

        [Fact]
        public void FlyersWalkAndAnAdRefillsThem()
        {
            using var game = LoggedIn(s => Answer(s, "index/index", n =>
            {
                // A stock of 1 means one walker tap empties it.
                n["data"]["leaflet"]["leaflet_stock"] = 1;
                n["data"]["leaflet"]["video_add_leaflet"] = 1;
            }));
            game.Run("click UiNewGameMain/BtnPublicity\nwait 1");
            var screen = Lines(game.Show());
            Assert.Contains("UiPublicityView/TxtFlyerNum [Text] \"1/1\"", screen);
            Assert.Contains("UiPublicityView/TxtTips [Text] \"通过传单来的顾客金币收益 X2\"", screen);
            // Walkers are the Button lines under the panel's pool, and the panel is expected to
            // hold 15 of them.
            var walkers = screen.Where(l => l.StartsWith("UiPublicityView/mPool/") && l.EndsWith("[Button]")).ToList();
            Assert.Equal(15, walkers.Count);

            // While a flyer is still in stock, the watch button refuses with a toast instead of
            // playing an ad.
            game.Run("click UiPublicityView/BtnWatch");
            Assert.Contains("UiToast/TxtTips [Text] \"还有可发放的传单\"", Lines(game.Show()));
            // The walker's path is its line with the " [Button]" suffix removed; clicking it hands
            // out the single flyer.
            game.Run("click " + walkers[0].Substring(0, walkers[0].Length - " [Button]".Length) + "\nwait 1");
            Assert.Contains("UiPublicityView/TxtFlyerNum [Text] \"0/1\"", Lines(game.Show()));

            // With the stock at zero the ad is allowed: it refills the stock to 1/1 and leaves
            // four video watches.
            game.Run("click UiPublicityView/BtnWatch\nwait 2");
            screen = Lines(game.Show());
            Assert.Contains("UiPublicityView/TxtFlyerNum [Text] \"1/1\"", screen);
            Assert.Contains("UiPublicityView/TxtLeftWatchNum [Text] \"视频剩余次数：4\"", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "leaflet/add_leaflet" && r.Body.Contains("945000117"));
        }

        [Fact]
        public void ProsperityTaskPaysAfterItsTimeAndTheAdAndTheRulesShowTheServersText()
        {
            using var game = LoggedIn();
            game.Run("click UiNewGameMain/BtnAddProsperous\nwait 1");
            var screen = Lines(game.Show());
            // Row 0 is the street-cleaning task, and row 2 already reads as maintained.
            Assert.Contains("UiProsperousAdd/mList/UiItemProsperous0/TxtType [Text] \"打扫街道\"", screen);
            Assert.Contains("UiProsperousAdd/mList/UiItemProsperous2/TxtCD [Text] \"已维护\"", screen);

            // BtnCD starts row 0's timer, and in this test the 62-second wait is long enough for
            // BtnGet to play the ad and pay out.
            game.Run("click UiProsperousAdd/mList/UiItemProsperous0/BtnCD\nwait 62\nclick UiProsperousAdd/mList/UiItemProsperous0/BtnGet\nwait 2");
            Assert.Contains("UiProsperousAddSuccedTip/TxtAddNum [Text] \"恭喜获得繁荣度<color=#DF6643>+10</color>\"", Lines(game.Show()));
            // The claim posts prosperitytask/watch_ads with 2001 in the body.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "prosperitytask/watch_ads" && r.Body.Contains("2001"));
            game.Run("click UiProsperousAddSuccedTip/BtnOk\nwait 4");
            // Worked example: 398 plus the 10 granted is 408.
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"408\"", Lines(game.Show()));

            game.Run("click UiNewGameMain/BtnPrograssRule\nwait 1");
            // Only the opening of the rule text is checked.
            Assert.Contains(Lines(game.Show()), l => l.StartsWith("UiProsperousRule/TxtContent [Text] \"繁荣度规则："));
        }

        [Fact]
        public void WebPageOpensFromTheActivityButtonAndGoesBack()
        {
            using var game = LoggedIn();
            // The activity button opens the web-page panel; the navigation bar's back button must
            // then close both the page and the bar.
            game.Run("click UiNewGameMain/BtnLimitActivitie\nwait 1");
            var screen = Lines(game.Show());
            Assert.Contains("UiWebPage/TxtTitle [Text] \"限时活动\"", screen);
            game.Run("click UiNavigation/BtnBack\nwait 1");
            screen = Lines(game.Show());
            Assert.DoesNotContain("== UiWebPage", screen);
            Assert.DoesNotContain("== UiNavigation", screen);
        }

        [Fact]
        public void LeaderboardOpensWithItsTabsAndItsListShowsTheServersRows()
        {
            using var game = LoggedIn();
            game.Run("click UiNewGameMain/BtnRank\nwait 1");
            var screen = Lines(game.Show());
            // The first tab is on when the panel opens, and its score label is the
            // accumulated-coins one.
            Assert.Contains("UiRankView/TogOne [Toggle] on", screen);
            Assert.Contains("UiRankView/TxtUserScoreOrCash [Text] \"累计金币收益\"", screen);

            // The list parts are added only after the panel is open; the one-second wait then lets
            // the data manager fetch and fill the rows.
            game.Call(typeof(MainTests), nameof(JoinRankList));
            game.Run("wait 1");
            screen = Lines(game.Show());
            Assert.Contains("UiRankView/ScrollView0/ItemPrefab1(Clone)/TxtName [Text] \"街头霸王\"", screen);
            Assert.Contains("UiRankView/ScrollView0/ItemPrefab1(Clone)/TxtVol [Text] \"9800\"", screen);
            // The first tab asks index/rank with type "1".
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "index/rank" && r.Body.Contains("\"type\":\"1\""));

            // The old tab is switched off before the new one is switched on, and the label then
            // changes to the second tab's.
            game.Run("toggle UiRankView/TogOne off\ntoggle UiRankView/TogTwo on");
            Assert.Contains("UiRankView/TxtUserScoreOrCash [Text] \"累计收益\"", Lines(game.Show()));
        }

        [Fact]
        public void MainScreenShowsItsFiguresAndEachTabOpensItsScreen()
        {
            using var game = LoggedIn();
            var figures = Lines(game.Show());
            // These are the default answers' figures that the other tests work from: 128.64万
            // coins, prosperity 398 with its bar at 0.98, and a consume cost of 6000.
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"128.64万\"", figures);
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"520\"", figures);
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"398\"", figures);
            Assert.Contains("UiNewGameMain/PrograssBar [Image] 0.98", figures);
            Assert.Contains("UiNewGameMain/TxtConsumeCoin [Text] \"6000\"", figures);
            Assert.Contains("UiNewGameMain/Bar [Image] 1", figures);
            Assert.Contains("UiNewGameMain/TxtPublicityNum [Text] \"10/10\"", figures);

            // the tabs' group was the prefab's: the player switches the old tab off, then the new one on
            var tabs = new[] { ("ToggleShop", "UiShopExternView"), ("ToggleDiamond", "UiDiamondsGet"), ("ToggleDividend", "UiFriendship"), ("ToggleMy", "UiMyView") };
            // Snack is the tab that is on after login, so the first pass switches it off.
            var last = "ToggleSnack";
            foreach (var (tab, screen) in tabs)
            {
                // A two-second wait follows each switch so the tab's screen can open.
                game.Run($"toggle UiBottomToggles/{last} off\ntoggle UiBottomToggles/{tab} on\nwait 2");
                var shown = Lines(game.Show()).Where(l => l.StartsWith("== ")).ToList();
                Assert.Contains("== " + screen, shown);
                // Exactly one of the four tab screens may be open at a time, so each switch must
                // close the screen the previous tab opened.
                Assert.Equal(1, shown.Count(l => tabs.Any(t => l == "== " + t.Item2)));
                last = tab;
            }
        }

        [Fact]
        public void MusicPlaysButtonsClickAndTheSettingsSwitchStopsAndStartsIt()
        {
            // Audio events are read from what the game writes to standard error.
            var log = new StringWriter();
            var saved = Console.Error;
            // The synchronized wrapper serializes writes from any thread into the shared
            // StringWriter.
            Console.SetError(TextWriter.Synchronized(log));
            try
            {
                using var game = LoggedIn();
                // Audio collects the "Audio " lines logged so far and then clears the buffer, so
                // each call returns only what happened since the previous one.
                string Audio() { var lines = Lines(log.ToString()).Where(l => l.StartsWith("Audio ")).ToList(); log.GetStringBuilder().Clear(); return string.Join("\n", lines); }
                // Of the lines naming Bgm, the last must start the background music looping.
                Assert.EndsWith("Audio play: Bgm (loop)", Audio().Split('\n').Where(l => l.Contains("Bgm")).Last());

                // Switches to the profile tab and opens settings; tapping the button must itself
                // log the click sound.
                game.Run("toggle UiBottomToggles/ToggleSnack off\ntoggle UiBottomToggles/ToggleMy on\nwait 1\nclick UiMyView/BtnSetting\nwait 1");
                Assert.Contains("Audio play: BtnClick", Audio());
                // Switching the voice off must stop Bgm, and switching it on again must restart it
                // looping.
                game.Run("toggle UiMySetting/TogVoice off\nwait 1");
                Assert.Contains("Audio stop: Bgm", Audio());
                game.Run("toggle UiMySetting/TogVoice on\nwait 1");
                Assert.Contains("Audio play: Bgm (loop)", Audio());
            }
            finally
            {
                // Standard error is restored even when an assertion fails, so later tests do not
                // write into this buffer.
                Console.SetError(saved);
            }
        }
    }
}
