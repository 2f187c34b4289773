// The friend tab (tribute), invited friends and search, tribute log and rank, the channel, diamond tasks, the diamond history
// (the balance history's list is tested with the wallet in ProfileTests).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using QFramework;
using QFramework.Example;
using SuperScrollView;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    /// <summary>
    /// Drives the friend, channel and diamond panels through GameSession commands and checks the
    /// printed screen lines and the bodies the session's server received; each test starts from its
    /// own LoggedIn session and disposes it.
    /// </summary>
    public class FriendsTests
    {
        /// <summary>
        /// Do requires Run to print nothing for the commands, then calls Wait(1) so the answers and
        /// panel updates land before Show's text is split into lines. Multi-line command strings
        /// are joined with \n.
        /// </summary>
        static string[] Do(GameSession game, string commands)
        {
            // A non-empty result from Run fails here, so a test stops at the first command that
            // Run reports on instead of asserting on a stale screen.
            Assert.Equal("", game.Run(commands));
            game.Wait(1);
            return Lines(game.Show());
        }

        /// <summary>
        /// Collecting one bubble at 0.12 raises today's figure from 0.8 to 0.92, and the batch
        /// collect of the four left adds 1.80 for 2.72.
        /// </summary>
        [Fact]
        public void FriendTabCollectsOneBubbleThenAll()
        {
            using var game = LoggedIn();
            var screen = Do(game, "toggle UiBottomToggles/ToggleDividend on");
            Assert.Contains("UiFriendship/TxtTodayEarning [Text] \"0.8元\"", screen);
            Assert.Contains("UiFriendship/TxtFriendNum [Text] \"我的好友：12人\"", screen);
            // Counting lines that end in /BtnGet [Button] counts the uncollected bubbles, since
            // each row prints its button only while it is shown.
            Assert.Equal(5, screen.Count(l => l.EndsWith("/BtnGet [Button]")));
            Assert.Contains("UiFriendship/BtnGetAll [Button]", screen); // 5 bubbles > show_onekey_num 3

            screen = Do(game, "click UiFriendship/mList/UiItemFriendTribute1/BtnGet");
            // Row 1 holds the friend whose id is 2, so the posted body shows which row's data the
            // click sent.
            Assert.Contains("\"id\":2", game.Body("tribute/receive"));
            Assert.Contains("UiFriendship/TxtTodayEarning [Text] \"0.92元\"", screen);
            Assert.Contains("UiFriendship/TxtAllEarning [Text] \"36.62元\"", screen);
            // StartsWith is used because the tip goes on past the colored amount.
            Assert.Contains(screen, l => l.StartsWith("UiFriendship/TxtGetNumTip [Text] \"已获得<color=#FF8364>3.72元"));
            Assert.DoesNotContain(screen, l => l.EndsWith("[Text] \"0.24元\""));
            // One of the five buttons is gone, so the collected row left the list rather than
            // staying with a disabled button.
            Assert.Equal(4, screen.Count(l => l.EndsWith("/BtnGet [Button]")));

            screen = Do(game, "click UiFriendship/BtnGetAll");
            // Only the endpoint is checked here; the batch body is not asserted.
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "tribute/batch_receive");
            Assert.Contains("UiFriendship/TxtTodayEarning [Text] \"2.72元\"", screen);
            Assert.DoesNotContain(screen, l => l.EndsWith("/BtnGet [Button]"));
            // With no bubbles left the collect-all button is not printed at all, not just
            // disabled.
            Assert.DoesNotContain(screen, l => l.StartsWith("UiFriendship/BtnGetAll"));
        }

        /// <summary>
        /// An answer with code 0 counts as a failure whose msg becomes the toast; nothing local
        /// changes.
        /// </summary>
        [Fact]
        public void AFailedCollectKeepsTheBubbleAndTheFigures()
        {
            using var game = LoggedIn(s => s.SetAnswer("tribute/receive", "{\"code\":0,\"msg\":\"好友今日已进贡\"}"));
            Do(game, "toggle UiBottomToggles/ToggleDividend on");
            var screen = Do(game, "click UiFriendship/mList/UiItemFriendTribute0/BtnGet");
            Assert.Contains("UiToast/TxtTips [Text] \"好友今日已进贡\"", screen);
            Assert.Contains("UiFriendship/TxtTodayEarning [Text] \"0.8元\"", screen);
            // Row 0 still prints its 0.12 amount and its button, so the row is not removed before
            // the server agrees.
            Assert.Contains("UiFriendship/mList/UiItemFriendTribute0/TxtGetNum [Text] \"0.12元\"", screen);
            Assert.Contains("UiFriendship/mList/UiItemFriendTribute0/BtnGet [Button]", screen);
        }

        /// <summary>
        /// Opens the invite panel, switches to tier 2 with prefab lists in place, then searches
        /// tier 1 locally.
        /// </summary>
        [Fact]
        public void MyFriendsShowCountsRowsAndTheSearch()
        {
            using var game = LoggedIn();
            Do(game, "toggle UiBottomToggles/ToggleDividend on");
            var screen = Do(game, "click UiFriendship/MyFriend");
            Assert.Contains("UiFriendMyInvite/TxtCount1 [Text] \"5\"", screen);
            Assert.Contains("UiFriendMyInvite/TxtCount2 [Text] \"7\"", screen);

            // the panel's tier lists are prefabs: stand-ins of them, then the tier is shown again
            game.Call(typeof(FriendsLists), nameof(FriendsLists.Invite));
            // Clearing here means the Assert.All below sees only what the TogTwo toggle posted.
            game.Server.ClearRequests();
            screen = Do(game, "toggle UiFriendMyInvite/TogTwo on");
            // Every friends request made by the toggle asks for level 2 with is_withdraw 1.
            Assert.All(game.Server.Requests.Where(r => r.Endpoint == "tribute/friends"), r => Assert.Contains("\"level\":2,\"is_withdraw\":1", r.Body));
            // A friend who is not yet active gets a grey suffix after the name; StartsWith allows
            // the closing tag.
            Assert.Contains(screen, l => l.StartsWith("UiFriendMyInvite/RootTran/Tier2(Clone)/ItemPrefab1(Clone)/TxtName [Text] \"阿强<color=#B6B6B6>（待激活）"));
            Assert.Equal(5, screen.Count(l => l.Contains("Tier2(Clone)/ItemPrefab1(Clone)/TxtName")));
            // Only the chosen tier's list is built, so no Tier1 copy is on screen while tier 2 is
            // shown.
            Assert.DoesNotContain(screen, l => l.Contains("Tier1(Clone)"));

            // Turning TogOne off and on again reloads tier 1 before the search panel opens, so the
            // search has that tier to filter.
            Do(game, "toggle UiFriendMyInvite/TogOne off\ntoggle UiFriendMyInvite/TogOne on\nclick UiFriendMyInvite/BtnSearch");
            // The search panel needs its list prefab before the search button can fill it.
            game.Call(typeof(FriendsLists), nameof(FriendsLists.Search));
            // An empty input field makes the button show a toast instead of searching.
            screen = Do(game, "click UiFriendSearch/BtnSearch");
            Assert.Contains("UiToast/TxtTips [Text] \"请输入好友ID\"", screen);

            // fewer friends than a page: the search filters the loaded first tier by invite code
            game.Server.ClearRequests();
            screen = Do(game, "type UiFriendSearch/InputNameField 100102\nclick UiFriendSearch/BtnSearch");
            // The lookup stays local: no search_firend request is posted.
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "tribute/search_firend");
            var names = screen.Where(l => l.StartsWith("UiFriendSearch/RootTran/Search(Clone)/") && l.Contains("/TxtName ")).ToList();
            // Split('"')[1] takes the text between the first pair of quotes, the printed name;
            // exactly one friend matches.
            Assert.Equal(new[] { "小美" }, names.Select(l => l.Split('"')[1]));
        }

        /// <summary>
        /// Padding the first tier to 50 rows fills a page, so the search must ask the server;
        /// repeating the same text does not ask again.
        /// </summary>
        [Fact]
        public void AFullFirstTierSearchesTheServerOnceForAText()
        {
            // Answer gives the friends answer as a JsonNode that can be edited before the session
            // uses it.
            var friends = Answer("tribute/friends");
            var list = friends["data"]["list"].AsArray();
            while (list.Count < 50) list.Add(list[0].DeepClone());
            using var game = LoggedIn(s => s.SetAnswer("tribute/friends", friends.ToJsonString()));
            // The waits between clicks let each panel's answer land before the next click.
            Do(game, "toggle UiBottomToggles/ToggleDividend on\nwait 1\nclick UiFriendship/MyFriend\nwait 1\nclick UiFriendMyInvite/BtnSearch");
            game.Call(typeof(FriendsLists), nameof(FriendsLists.Search));
            var screen = Do(game, "type UiFriendSearch/InputNameField 100101\nclick UiFriendSearch/BtnSearch");
            // The typed text goes as like_name with page 1 and pagesize 50, the same 50 the
            // padding reaches.
            Assert.Equal("{\"like_name\":\"100101\",\"page\":1,\"pagesize\":50}", game.Body("tribute/search_firend"));
            Assert.Contains("UiFriendSearch/RootTran/Search(Clone)/ItemPrefab1(Clone)/TxtName [Text] \"阿强<color=#B6B6B6>（待激活）</color>\"", screen);

            Do(game, "click UiFriendSearch/BtnSearch");
            // Assert.Single means the second click with the same text reused the first answer.
            Assert.Single(game.Server.Requests, r => r.Endpoint == "tribute/search_firend");
        }

        /// <summary>
        /// The date log shows one row per day; clicking a day asks for that day's rank and shows it
        /// in the third list.
        /// </summary>
        [Fact]
        public void TributeLogByDateOpensADayAndTheRankOpens()
        {
            using var game = LoggedIn();
            // The first click opens the log before its lists exist; the Log call below gives them,
            // and the second click shows it again.
            Do(game, "toggle UiBottomToggles/ToggleDividend on\nwait 1\nclick UiFriendship/FriendShipLog");
            game.Call(typeof(FriendsLists), nameof(FriendsLists.Log));
            var screen = Do(game, "click UiFriendship/FriendShipLog");
            Assert.Contains("UiFriendShipLog/Txt02 [Text] \"贡献奖励\"", screen);
            const string day = "UiFriendShipLog/RootTran/Tier1(Clone)/ItemPrefab1(Clone)";
            Assert.Contains(day + "/TxtTime [Text] \"2024/06/01\"", screen);
            Assert.Contains(day + "/TxtNum [Text] \"0.8元\"", screen);

            screen = Do(game, "click " + day + "/BtnDateLog");
            // The row's slash-separated date is posted in days as digits only, with the slashes
            // dropped.
            Assert.Contains("\"days\":\"20240601\"", game.Body("tribute/user_tribute_rank"));
            // Txt02 switches from the tab title to the chosen day, marking the detail view.
            Assert.Contains("UiFriendShipLog/Txt02 [Text] \"2024/06/01\"", screen);
            Assert.Contains("UiFriendShipLog/RootTran/Tier3(Clone)/ItemPrefab1(Clone)/TxtName [Text] \"阿强\"", screen);
            // The day's detail replaces the date list instead of stacking on it.
            Assert.DoesNotContain(screen, l => l.Contains("Tier1(Clone)"));

            // the friend tab is taken only from the date tab, not from a day's detail
            screen = Do(game, "toggle UiFriendShipLog/TogFri on");
            // No loglist request follows the toggle, and the title still shows the day, so the
            // detail view is kept.
            Assert.DoesNotContain(game.Server.Requests, r => r.Endpoint == "tribute/loglist");
            Assert.Contains("UiFriendShipLog/Txt02 [Text] \"2024/06/01\"", screen);

            // Closing the log first makes sure the rank panel opened from BtnRank is not the log.
            screen = Do(game, "click UiFriendShipLog/BtnClose\nclick UiFriendship/BtnRank");
            Assert.Contains("== UiFriendShipRank", screen);
            Assert.DoesNotContain("== UiFriendShipLog", screen);
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "tribute/rank");
        }

        /// <summary>
        /// The apply answer is code 0 first, then code 1; only success disables the button and sets
        /// the pending state.
        /// </summary>
        [Fact]
        public void ChannelApplyFailsThenIsSubmittedAndLocks()
        {
            using var game = LoggedIn(s => s.SetAnswer("tribute/apply_channel", "{\"code\":0,\"msg\":\"收益未达到条件\"}"));
            var screen = Do(game, "toggle UiBottomToggles/ToggleDividend on\nwait 1\nclick UiFriendship/BtnUpChanel");
            // On failure the state tip shows the server's msg and the get tip asks to retry.
            Assert.Contains("UiApplyChannel/TxtStateTip [Text] \"收益未达到条件\"", screen);
            Assert.Contains("UiApplyChannel/TxtGetTip [Text] \"请重试或者联系客服。\"", screen);
            Assert.Contains("UiFriendship/BtnUpChanel [Button]", screen);

            game.Server.SetAnswer("tribute/apply_channel", "{\"code\":1,\"msg\":\"申请已提交\"}");
            screen = Do(game, "click UiApplyChannel/BtnDone\nwait 1\nclick UiFriendship/BtnUpChanel");
            // On success the tip shows the panel's own text, not the server's msg.
            Assert.Contains("UiApplyChannel/TxtStateTip [Text] \"升级申请已提交\"", screen);
            Assert.Contains("UiFriendship/BtnUpChanel [Button] disabled", screen);
            Assert.Contains("UiFriendship/TxtChannelState [Text] \"申请中\"", screen);
        }

        [Fact]
        public void AChannelSeesItsProfits()
        {
            // The index answer is rewritten to is_channel 3 by plain string replace, so it needs
            // the exact text "is_channel":0 in the answer.
            using var game = LoggedIn(s => s.SetAnswer("tribute/index", Answer("tribute/index").ToJsonString().Replace("\"is_channel\":0", "\"is_channel\":3")));
            var screen = Do(game, "toggle UiBottomToggles/ToggleDividend on");
            // A channel user gets no upgrade button at all.
            Assert.DoesNotContain(screen, l => l.StartsWith("UiFriendship/BtnUpChanel"));
            Assert.Contains("UiFriendship/TxtAllChannelEarning [Text] \"5.2元\"", screen);

            screen = Do(game, "click UiFriendship/BtnChannelDetail");
            Assert.Contains("UiChannelDetail/TxtAllProfit [Text] \"36.50元\"", screen);
            Assert.Contains("UiChannelDetail/TxtMonthAddNum [Text] \"5人\"", screen);
            // 36.50 of the 100 stage target gives 0.365 on the slider and 36.50% in the progress
            // text.
            Assert.Contains("UiChannelDetail/Slider [Slider] 0.365", screen);
            Assert.Contains("UiChannelDetail/TxtStageProgress [Text] \"已完成36.50%，完成后100元自动转入钱包\"", screen);
        }

        /// <summary>
        /// Watching an ad for task 1 moves its progress from 1/5 to 2/5; claiming task 2 adds 30
        /// diamonds, from 520 to 550, and swaps its button.
        /// </summary>
        [Fact]
        public void DiamondTasksWatchAndClaim()
        {
            using var game = LoggedIn();
            var screen = Do(game, "toggle UiBottomToggles/ToggleDiamond on");
            Assert.Contains("UiDiamondsGet/mList/UiItemDiamonds0/TxtProgress [Text] \"1/5\"", screen);
            Assert.Contains("UiDiamondsGet/mList/UiItemDiamonds1/BtnGet [Button]", screen);
            // Row 2 is already claimed, so it shows BtnIsReceive from the start.
            Assert.Contains("UiDiamondsGet/mList/UiItemDiamonds2/BtnIsReceive [Button]", screen);

            // The wait of 2 gives time for the watch request and the refresh that follows it.
            screen = Do(game, "click UiDiamondsGet/mList/UiItemDiamonds0/BtnWatch\nwait 2");
            Assert.Contains("\"task_id\":1", game.Body("task/watch_ads"));
            Assert.Contains("UiDiamondsGet/mList/UiItemDiamonds0/TxtProgress [Text] \"2/5\"", screen);
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"520\"", screen);

            screen = Do(game, "click UiDiamondsGet/mList/UiItemDiamonds1/BtnGet\nwait 2");
            Assert.Contains("\"task_id\":2", game.Body("task/receive"));
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"550\"", screen);
            Assert.Contains("UiDiamondsGet/mList/UiItemDiamonds1/BtnIsReceive [Button]", screen);
            // The claimed row prints BtnIsReceive and no longer prints BtnGet.
            Assert.DoesNotContain("UiDiamondsGet/mList/UiItemDiamonds1/BtnGet [Button]", screen);
        }

        /// <summary>
        /// Clicking the diamond bar opens the history; four rows each print a TxtType, and back
        /// closes the panel.
        /// </summary>
        [Fact]
        public void DiamondHistoryListsItsRows()
        {
            using var game = LoggedIn();
            var screen = Do(game, "click UiNewGameMain/DiamondBg");
            // Spending rows print a signed amount, here -100.
            Assert.Contains("UiDiamondDetail/mList/UiItemDiamondDetail1/TxtType [Text] \"购买小吃\"", screen);
            Assert.Contains("UiDiamondDetail/mList/UiItemDiamondDetail1/TxtPrice [Text] \"-100\"", screen);
            Assert.Equal(4, screen.Count(l => l.Contains("/TxtType ")));
            Assert.DoesNotContain("== UiDiamondDetail", Do(game, "click UiDiamondDetail/BtnBack"));
        }

    }

    /// <summary>
    /// Stand-ins of the panels' paged-list prefabs (a LoopListView2 with a row template, the pull-to-load script and the
    /// list's data source), made inside the game's context and given to the open panel.
    /// </summary>
    public static class FriendsLists
    {
        /// <summary>
        /// Builds an inactive object holding an inactive row template named ItemPrefab1, a
        /// LoopListView2 that uses the template, a PullToLoadMoreScript linked to the list and a
        /// data source added by type. Components added while the object is inactive do not run
        /// Awake until the object is activated, so nothing starts before the panel copies it.
        /// source must derive from ScrollDataMgr or the cast throws.
        /// </summary>
        static GameObject Scroll(string name, Type source, Type row)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var item = Placeholder.Make(row, "ItemPrefab1", go.transform);
            item.SetActive(false);
            var pull = go.AddComponent<PullToLoadMoreScript>();
            pull.mLoopListView = go.AddComponent<LoopListView2>();
            pull.mLoopListView.mItemPrefabDataList.Add(new ItemPrefabConfData { mItemPrefab = item });
            pull.dataSourceMgr = (ScrollDataMgr)go.AddComponent(source);
            return go;
        }

        public static void Invite()
        {
            // Three tiers, Tier1 to Tier3, all read friends through FriendDataMgr; the panel
            // copies them, which gives the (Clone) names in the screen lines.
            UIKit.GetPanel<UiFriendMyInvite>().ScrollPrefabs = Enumerable.Range(1, 3)
                .Select(i => Scroll("Tier" + i, typeof(FriendDataMgr), typeof(UiItemUiFriendMyInvite))).ToList();
        }

        public static void Search()
        {
            // The search list reuses the invite row type with its own data source.
            UIKit.GetPanel<UiFriendSearch>().ScrollPrefab = Scroll("Search", typeof(FriSearchDataMgr), typeof(UiItemUiFriendMyInvite));
        }

        public static void Log()
        {
            // Tier1 is the date log, Tier2 the tribute log and Tier3 a day's detail, the list that
            // shows after a date is clicked.
            UIKit.GetPanel<UiFriendShipLog>().ScrollPrefabs = new List<GameObject>
            {
                Scroll("Tier1", typeof(FriLogDataMgr), typeof(UiItemFriendShipLog)),
                Scroll("Tier2", typeof(FriTributeDataMgr), typeof(UiItemFriTributeLog)),
                Scroll("Tier3", typeof(FriDateTribDataMgr), typeof(UiItemFriTributeLog)),
            };
        }
    }
}
