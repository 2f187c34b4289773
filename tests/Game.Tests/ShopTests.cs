// The shop, the warehouse, staples, cooking, selling and the snack draw, through the game's panels.
using System;
using System.IO;
using System.Linq;
using QFramework;
using QFramework.Example;
using SuperScrollView;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    /// <summary>
    /// Covers the shop, warehouse, staples, cooking, selling and the snack draw; warehouse and sell
    /// panels are opened through static entries run by GameSession.Call.
    /// </summary>
    public class ShopTests
    {
        /// <summary>Runs the commands, then show; its lines.</summary>
        static string[] Show(GameSession game, string commands)
        {
            // Unlike FriendsTests' Do, Run's own output is kept: the appended show's lines come
            // back together with anything else the commands printed.
            return game.Run(commands + "\nshow").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Counts the requests posted to one endpoint, used to prove that a failed check posted
        /// nothing.
        /// </summary>
        static int Posts(GameSession game, string endpoint) { return game.Server.Requests.Count(r => r.Endpoint == endpoint); }

        // Run in the game's context by GameSession.Call: the entries that the Map scene's buildings (GoStore, GoSale) call,
        // and objects that show prints nothing for.
        public static void OpenWarehouse(bool common) { UiCenter.Ins.ShowWarehouse(common); }

        /// <summary>
        /// Opens the sell view the way the sale building would.
        /// </summary>
        public static void OpenSellView() { UiCenter.Ins.ShowSellView(); }

        /// <summary>
        /// Opens the snack draw directly.
        /// </summary>
        public static void OpenSnackDraw() { UiCenter.Ins.ShowSnackDrak(); }

        /// <summary>
        /// Reads a public GameObject field of the named panel by reflection and returns whether it
        /// is active; GetField returns null for a missing field, which throws here.
        /// </summary>
        public static bool Active(string panel, string field)
        {
            var p = UIKit.GetPanel(panel);
            return ((GameObject)p.GetType().GetField(field).GetValue(p)).activeSelf;
        }

        public static string Highlighted()
        {
            // Lists the names of active draw rows whose Halo is on, joined by commas; it is empty
            // when no row is highlighted.
            return string.Join(",", UIKit.GetPanel<UiSnackDraw>().mList.mListItem.Select(r => r.GetComponent<UiItemSnackDraw>())
                .Where(r => r.gameObject.activeSelf && r.Halo.activeSelf).Select(r => r.TxtName.text));
        }

        /// <summary>The sales log's list as the panel's prefab carries it: data layer, pull-to-load and list view on the
        /// scroll, with the row template ItemPrefab1.</summary>
        public static void BuildSellLogScroll()
        {
            // The panel must be open, so this runs after OpenSellView and its wait.
            var scroll = UIKit.GetPanel<UiSellView>().DetailScroll;
            // Deactivated first so the components added below wait for activation, in the same way
            // as the lists in FriendsLists.
            scroll.SetActive(false);
            var data = scroll.AddComponent<SellDataMgr>();
            var list = scroll.AddComponent<LoopListView2>();
            var pull = scroll.AddComponent<PullToLoadMoreScript>();
            pull.mLoopListView = list;
            pull.dataSourceMgr = data;
            var row = Placeholder.Make(typeof(UiItemSellDetail), "ItemPrefab1", scroll.transform);
            row.SetActive(false);
            list.mItemPrefabDataList.Add(new ItemPrefabConfData { mItemPrefab = row });
        }

        /// <summary>
        /// Buys a 100-diamond snack, is refused a 1888 one, then buys a staple from the seller
        /// list.
        /// </summary>
        [Fact]
        public void ShopTabBuysGoodsAndStaples()
        {
            using var game = LoggedIn();
            var shop = Show(game, "toggle UiBottomToggles/ToggleShop on\nwait 0.5");
            Assert.Contains("UiShopExternView/ScrollView/UiItemShop0/TxtName [Text] \"肉夹馍\"", shop);
            Assert.Contains("UiShopExternView/ScrollView/UiItemShop5/TxtCost [Text] \"1888\"", shop);

            Assert.Contains("UiShopBuy/TxtBuyTip [Text] \"花费：100钻石\"", Show(game, "click UiShopExternView/ScrollView/UiItemShop0/BtnBuy\nwait 0.5"));
            var bought = Show(game, "click UiShopBuy/BtnBuy\nwait 0.5");
            // 100 spent from the start leaves 420 diamonds.
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"420\"", bought);
            Assert.Contains("UiNewGameMain/TxtCoinNum [Text] \"133.64万\"", bought);
            Assert.Contains("\"good_id\":1,", game.Body("shop/buy_foods"));

            // 420 diamonds left, 1888 asked: the code's toast, nothing posted
            Assert.Contains(Toast("钻石不足"), Show(game, "click UiShopExternView/ScrollView/UiItemShop5/BtnBuy\nwait 0.5\nclick UiShopBuy/BtnBuy\nwait 0.5"));
            // Still one post: the refused purchase never reached the server.
            Assert.Equal(1, Posts(game, "shop/buy_foods"));

            var staples = Show(game, "toggle UiShopExternView/TogMaterial on\nwait 0.5");
            // The first kind and first level toggles are on by default, so the seller list is
            // asked for type 1 at level 1.
            Assert.Contains("UiShopExternView/StapleKindList/UiItemStapleKind0/Tog [Toggle] on", staples);
            Assert.Contains("UiShopExternView/StapleLevelList/UiItemStapleLevel0/Tog [Toggle] on", staples);
            Assert.Contains("UiShopExternView/ShopStapleList/UiItemShopStaple0/TxtPrice [Text] \"10\"", staples);
            // Both values go as strings, not numbers.
            Assert.Equal("{\"type\":\"1\",\"level\":\"1\"}", game.Body("staple/seller_list"));

            var after = Show(game, "click UiShopExternView/ShopStapleList/UiItemShopStaple0/BtnClick\nwait 0.5\nclick UiShopBuy/BtnBuy\nwait 0.5");
            // A staple is bought by the order_sn of the listing row, not by a staple id.
            Assert.Equal("{\"order_sn\":\"S202406010001\"}", game.Body("staple/staple_buy"));
            Assert.Contains("UiNewGameMain/TxtDiamondNum [Text] \"510\"", after);
            // The first row now reads 12 instead of 10, so the list was loaded again after the
            // buy.
            Assert.Contains("UiShopExternView/ShopStapleList/UiItemShopStaple0/TxtPrice [Text] \"12\"", after);
        }

        /// <summary>
        /// Opening with common true shows the goods tab with both the normal and rare lists.
        /// </summary>
        [Fact]
        public void WarehouseShowsGoodsTipsAndAnEmptyStapleList()
        {
            using var game = LoggedIn();
            game.Call(typeof(ShopTests), nameof(OpenWarehouse), true);
            var goods = Show(game, "wait 1");
            Assert.Contains("UiWarehouse/mList/UiItemWerehouse0/TxtNameAndNum [Text] \"肉夹馍:3\"", goods);
            Assert.Contains("UiWarehouse/mRareList/UiItemWerehouse0/TxtNameAndNum [Text] \"龙须面:1\"", goods);
            Assert.Contains("UiWarehouse/TogCommon [Toggle] on", goods);

            // On a rare snack the decompose button opens a tip with a cook button instead of
            // breaking it down.
            var tip = Show(game, "click UiWarehouse/mRareList/UiItemWerehouse0/BtnDecomp\nwait 0.5");
            Assert.Contains("UiTxtTip/TxtContent [Text] \"稀有小吃，集齐原料可在厨房烹饪。\"", tip);
            Assert.Contains("UiTxtTip/TxtBtnConfirm [Text] \"去烹饪\"", tip);

            // An empty staple list with is_show 2 is given so the rare tab has nothing to show.
            game.Server.SetAnswer("staple/user_staple", "{\"code\":1,\"msg\":\"\",\"data\":{\"list\":[],\"is_show\":2,\"desc\":\"\",\"did\":\"1\"}}");
            game.Run("click UiTxtTip/BtnClose\nwait 0.5\ntoggle UiWarehouse/TogRare on\nwait 1");
            // GoEmpty prints nothing in show, so its state is read with Active.
            Assert.True((bool)game.Call(typeof(ShopTests), nameof(Active), "UiWarehouse", "GoEmpty"));
        }

        /// <summary>
        /// Opening with common false shows the staples tab.
        /// </summary>
        [Fact]
        public void StaplesComposeListAndBreakDown()
        {
            using var game = LoggedIn();
            game.Call(typeof(ShopTests), nameof(OpenWarehouse), false);
            // The first staple starts at 12.
            Assert.Contains("UiWarehouse/mStapleList/UiItemStaple0/TxtNameAndNum [Text] \"12个\"", Show(game, "wait 1"));

            var confirm = Show(game, "click UiWarehouse/mStapleList/UiItemStaple0/BtnComp\nwait 0.5");
            // The confirm tip states the rule: 5 level-1 make one level-2, and a failure costs 2.
            Assert.Contains("UiCompStaple/TxtTips [Text] \"消耗5个1级合成1个2级\\n失败将损失2个1级(成功率80%)\"", confirm);
            var composed = Show(game, "click UiCompStaple/BtnConfirm\nwait 0.5");
            Assert.Contains("UiCompStapleTip/TxtCompTip [Text] \"恭喜！合成成功！\"", composed);
            Assert.Contains("UiCompStapleTip/TxtCompLv [Text] \"2级\"", composed);
            // A success takes the 5 consumed, 12 to 7.
            Assert.Contains("UiWarehouse/mStapleList/UiItemStaple0/TxtNameAndNum [Text] \"7个\"", composed);
            Assert.Equal("{\"staple_id\":\"1\"}", game.Body("staple/staple_compose"));

            // the level-2 staple starts at the seller's lowest price, 15 of 10-30
            var trade = Show(game, "click UiCompStapleTip/BtnBuy\nwait 0.5\nclick UiWarehouse/mStapleList/UiItemStaple1/BtnTrade\nwait 0.5");
            // The trade panel starts at 15, the lowest price of the 10 to 30 range.
            Assert.Contains("UiCompTrade/TxtDiaNum [Text] \"15钻石\"", trade);
            var listed = Show(game, "click UiCompTrade/BtnOK\nwait 0.5");
            Assert.Contains("UiCompTradeTip/TxtTitle [Text] \"上架成功\"", listed);
            Assert.Contains("UiWarehouse/mStapleList/UiItemStaple1/TxtNameAndNum [Text] \"5个\"", listed);
            // The listed staple_id and price are posted as strings.
            Assert.Equal("{\"staple_id\":\"2\",\"price\":\"15\"}", game.Body("staple/staple_seller"));

            game.Run("click UiCompTradeTip/BtnOK\nwait 0.5\ntoggle UiWarehouse/TogCommon on\nwait 1");
            // Decompose on an owned snack asks for confirmation, then posts break_down by
            // foods_id.
            var broken = Show(game, "click UiWarehouse/mList/UiItemWerehouse0/BtnDecomp\nwait 0.5\nclick UiCompose/BtnConfirm\nwait 0.5");
            Assert.Contains("UiCompTip/TxtCompName [Text] \"分解获得1级面粉\"", broken);
            // Breaking down one snack takes its count from 3 to 2.
            Assert.Contains("UiWarehouse/mList/UiItemWerehouse0/TxtNameAndNum [Text] \"肉夹馍:2\"", broken);
            Assert.Equal("{\"foods_id\":\"1\"}", game.Body("staple/break_down"));
        }

        /// <summary>
        /// Local checks that block a request, the price bounds, a failed compose and a failed
        /// breakdown.
        /// </summary>
        [Fact]
        public void StapleChecksAndAFailedCompose()
        {
            using var game = LoggedIn();
            game.Call(typeof(ShopTests), nameof(OpenWarehouse), false);
            game.Wait(1);
            // Staple 2 has fewer than 5, so compose is refused with a toast.
            Assert.Contains(Toast("需要5个才能合成"), Show(game, "click UiWarehouse/mStapleList/UiItemStaple2/BtnComp\nwait 0.5"));
            // Staple 0 is level 1, and only level 2 or more may be sold.
            Assert.Contains(Toast("至少2级才能售卖"), Show(game, "click UiWarehouse/mStapleList/UiItemStaple0/BtnTrade\nwait 0.5"));

            game.Run("click UiWarehouse/mStapleList/UiItemStaple1/BtnTrade\nwait 1");
            // The step is 5: from 15 one minus reaches 10, and the second press is refused.
            var low = Show(game, "click UiCompTrade/BtnMinus\nclick UiCompTrade/BtnMinus\nwait 0.5");
            Assert.Contains(Toast("售价不能再低了"), low);
            Assert.Contains("UiCompTrade/TxtDiaNum [Text] \"10钻石\"", low);
            // From 10 four presses reach 30 and the fifth is refused.
            var high = Show(game, "click UiCompTrade/BtnAdd\nclick UiCompTrade/BtnAdd\nclick UiCompTrade/BtnAdd\nclick UiCompTrade/BtnAdd\nclick UiCompTrade/BtnAdd\nwait 0.5");
            Assert.Contains(Toast("售价不能再高了"), high);
            Assert.Contains("UiCompTrade/TxtDiaNum [Text] \"30钻石\"", high);

            // code 2: the compose failed and loss_num staples are gone
            game.Server.SetAnswer("staple/staple_compose", "{\"code\":2,\"msg\":\"合成失败\"}");
            var failed = Show(game, "click UiCompTrade/BtnClose\nwait 0.5\nclick UiWarehouse/mStapleList/UiItemStaple0/BtnComp\nwait 0.5\nclick UiCompStaple/BtnConfirm\nwait 0.5");
            // With code 2 the tip reports the 2 level-1 staples lost.
            Assert.Contains("UiCompStapleTip/TxtCompTip [Text] \"很不幸，由于合成中出现了一些问题，\\n你损失了2个1级原料\"", failed);
            // The loss is taken locally, 12 to 10.
            Assert.Contains("UiWarehouse/mStapleList/UiItemStaple0/TxtNameAndNum [Text] \"10个\"", failed);

            // any other failure closes the tip and changes nothing
            game.Server.SetAnswer("staple/break_down", "{\"code\":0,\"msg\":\"服务器繁忙\"}");
            game.Run("click UiCompStapleTip/BtnClose\nwait 0.5\ntoggle UiWarehouse/TogCommon on\nwait 1");
            // A snack with no stock is refused before the confirm panel.
            Assert.Contains(Toast("你还没有此小吃"), Show(game, "click UiWarehouse/mList/UiItemWerehouse3/BtnDecomp\nwait 0.5"));
            var busy = Show(game, "click UiWarehouse/mList/UiItemWerehouse0/BtnDecomp\nwait 0.5\nclick UiCompose/BtnConfirm\nwait 0.5");
            Assert.Contains(Toast("服务器繁忙"), busy);
            // The result tip never opens and the count stays 3.
            Assert.DoesNotContain("== UiCompTip", busy);
            Assert.Contains("UiWarehouse/mList/UiItemWerehouse0/TxtNameAndNum [Text] \"肉夹馍:3\"", busy);
        }

        /// <summary>
        /// Cooks the first rare dish and is refused the second, which lacks an ingredient.
        /// </summary>
        [Fact]
        public void CooksARareDish()
        {
            using var game = LoggedIn();
            game.Call(typeof(ShopTests), nameof(OpenWarehouse), true);
            var list = Show(game, "wait 1\nclick UiWarehouse/BtnCookList\nwait 0.5");
            Assert.Contains("UiCookList/RareFoodList/UiItemRareFood1/TxtName [Text] \"宫廷炸酱面\"", list);

            var win = Show(game, "click UiCookList/RareFoodList/UiItemRareFood0/BtnClick\nwait 0.5");
            Assert.Contains("UiCookWin/TxtName [Text] \"龙须面\"", win);
            // Each ingredient row shows the level it needs.
            Assert.Contains("UiCookWin/mList/UiItemStapleNeed1/TxtLevel [Text] \"2级\"", win);
            Assert.Contains("UiCookTip/TxtCookTip [Text] \"恭喜获得一份龙须面\"", Show(game, "click UiCookWin/BtnCook\nwait 0.5"));
            // The dish is posted by its id as a string.
            Assert.Equal("{\"id\":\"11\"}", game.Body("staple/make_rare"));

            // 宫廷炸酱面 lacks its 4级 staple
            game.Run("click UiCookTip/BtnOk\nwait 0.5\nclick UiCookList/RareFoodList/UiItemRareFood1/BtnClick\nwait 1");
            Assert.Contains(Toast("烹饪所需原料不足"), Show(game, "click UiCookWin/BtnCook\nwait 0.5"));
            // Still one post: the missing ingredient is found before any request.
            Assert.Equal(1, Posts(game, "staple/make_rare"));
        }

        /// <summary>
        /// Sells a neighbour order, is refused a timed order, then sells a rare snack.
        /// </summary>
        [Fact]
        public void SellsOrdersAndRareSnacks()
        {
            using var game = LoggedIn();
            // first a tip with a callback (the warehouse's rare snack: 去烹饪), closed without running it
            game.Call(typeof(ShopTests), nameof(OpenWarehouse), true);
            // The tip's callback is left unrun, so a later UiTxtTip with no callback must not open
            // the cook list.
            game.Run("wait 1\nclick UiWarehouse/mRareList/UiItemWerehouse0/BtnDecomp\nwait 0.5\nclick UiTxtTip/BtnClose\nwait 0.5\nclick UiWarehouse/BtnClose\nwait 0.5");
            game.Call(typeof(ShopTests), nameof(OpenSellView));
            var orders = Show(game, "wait 1");
            Assert.Contains("UiSellView/mOderList/UiItemSell1/TxtIndex [Text] \"街坊订单\"", orders);
            // Progress shows owned over needed, here 3 owned and 2 needed.
            Assert.Contains("UiSellView/mOderList/UiItemSell1/mList/UiItemSellType0/TxtPragrass [Text] \"3/2\"", orders);
            // StartsWith allows the last seconds digit to differ as the countdown runs.
            Assert.Contains(orders, l => l.StartsWith("UiSellView/mOderList/UiItemSell2/TxtRemainTime [Text] \"00:59:5"));

            Assert.Contains("UiSellTip/TxtTip [Text] \"售卖成功后将获得1元\"", Show(game, "click UiSellView/mOderList/UiItemSell1/BtnSell\nwait 0.5"));
            game.Run("click UiSellTip/BtnOK\nwait 1");
            // Row 1 holds order 2.
            Assert.Contains("\"order_id\":2,", game.Body("shop/buy_order"));
            Assert.True((bool)game.Call(typeof(ShopTests), nameof(Active), "UiSellSuccedTip", "TranSellDone"));
            // The list is fetched once on opening and once again after the sale.
            Assert.Equal(2, Posts(game, "shop/sell_list"));

            // the timed order lacks 糖葫芦
            Assert.Contains(Toast("此订单所需小吃不足！"), Show(game, "click UiSellSuccedTip/BtnOK\nwait 0.5\nclick UiSellView/mOderList/UiItemSell2/BtnSell\nwait 0.5"));

            var rare = Show(game, "toggle UiSellView/TogRare on\nwait 0.5");
            Assert.Contains("UiSellView/mListRare/UiItemRare0/TxtName [Text] \"龙须面\"", rare);
            Assert.Contains(Toast("你还没有此小吃"), Show(game, "click UiSellView/mListRare/UiItemRare1/BtnSell\nwait 0.5"));
            // A rare sale asks for confirmation and posts its id as a number.
            var sold = Show(game, "click UiSellView/mListRare/UiItemRare0/BtnSell\nwait 0.5\nclick UiSellConfirm/BtnOK\nwait 0.5");
            Assert.Contains("UiTxtTip/TxtTitle [Text] \"售卖成功\"", sold);
            Assert.Equal("{\"id\":11}", game.Body("staple/seller_rare"));
            // its OK only closes it
            Assert.DoesNotContain("== UiCookList", Show(game, "click UiTxtTip/BtnOK\nwait 1"));
            // Neither the cook list nor a foods_rare request follows the OK.
            Assert.Equal(0, Posts(game, "staple/foods_rare"));
        }

        /// <summary>
        /// The order list is changed to authentication 0 so selling asks for a real name; a -300
        /// answer then shows the WeChat QR in place of the OK button.
        /// </summary>
        [Fact]
        public void UnverifiedSellerFillsTheNameFormThenScansTheWechatCode()
        {
            using var game = LoggedIn();
            // The answer file sits under answers/shop next to the test binaries.
            var orders = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "answers", "shop", "sell_list.json"));
            game.Server.SetAnswer("shop/sell_list", orders.Replace("\"authentication\":1", "\"authentication\":0"));
            game.Call(typeof(ShopTests), nameof(OpenSellView));
            var form = Show(game, "wait 1\nclick UiSellView/mOderList/UiItemSell1/BtnSell\nwait 0.5\nclick UiSellTip/BtnOK\nwait 0.5");
            Assert.Contains("UiSellAuthen/TxtTip [Text] \"为避免机器人作弊，降低全平台的广告收益。\\n请填写真实姓名，并完成一次微信提现。\"", form);
            Assert.Contains(form, l => l.StartsWith("UiSellAuthen/InputNameField [InputField]"));
            // The name form opens before any order is posted.
            Assert.Equal(0, Posts(game, "shop/buy_order"));

            game.Server.SetAnswer("shop/buy_order", "{\"code\":-300,\"msg\":\"请先微信授权\",\"data\":{\"oauth_url\":\"\",\"oauth_qr\":\"https://api.game.example/static/img/oauth_qr.png\"}}");
            var qr = Show(game, "type UiSellAuthen/InputNameField 张三\nclick UiSellAuthen/BtnOK\nwait 0.5");
            // The typed name goes with the order as real_name.
            Assert.Contains("\"real_name\":\"张三\"", game.Body("shop/buy_order"));
            Assert.Contains("UiSellAuthen/TxtTip [Text] \"请用微信扫码进行微信授权\"", qr);
            // The image is printed with 1, and BtnOK is no longer printed.
            Assert.Contains("UiSellAuthen/ImgWxAuthen [Image] 1", qr);
            Assert.DoesNotContain("UiSellAuthen/BtnOK [Button]", qr);
        }

        /// <summary>
        /// The sales log list is built before its button is clicked; the rows come from
        /// SellDataMgr's request.
        /// </summary>
        [Fact]
        public void SalesLogRowsComeFromItsDataLayer()
        {
            using var game = LoggedIn();
            game.Call(typeof(ShopTests), nameof(OpenSellView));
            game.Wait(1);
            // Must run after the panel is open, since it reads its DetailScroll.
            game.Call(typeof(ShopTests), nameof(BuildSellLogScroll));
            var log = Show(game, "click UiSellView/BtnSellDetail\nwait 1");
            // Page, pagesize and pnum go as strings.
            Assert.Equal("{\"page\":\"1\",\"pagesize\":\"50\",\"pnum\":\"0\"}", game.Body("shop/sell_log"));
            Assert.Equal(4, log.Count(l => l.StartsWith("UiSellView/DetailScroll(Clone)/ItemPrefab1(Clone)/TxtIndex [Text]")));
            // Every row is a copy named ItemPrefab1(Clone) under the copied scroll.
            Assert.Contains("UiSellView/DetailScroll(Clone)/ItemPrefab1(Clone)/TxtPrice [Text] \"0.3元\"", log);
        }

        /// <summary>
        /// Two consumes open the snack draw; the highlight stops on the prize, and the get button
        /// leads on to selling, or to the warehouse for the staple draw.
        /// </summary>
        [Fact]
        public void SnackDrawHighlightsThePrizeAndLeadsOn()
        {
            using var game = LoggedIn();
            // prosperity 398 -> 400 passes rand_num 3 hundreds: the draw opens
            var draw = Show(game, "press UiNewGameMain/BtnExConsume\nrelease UiNewGameMain/BtnExConsume\nwait 0.5\npress UiNewGameMain/BtnExConsume\nrelease UiNewGameMain/BtnExConsume\nwait 0.5");
            Assert.Contains("UiSnackDraw/mList/UiItemSnackDraw2/TxtName [Text] \"臭豆腐\"", draw);
            Assert.Contains("UiSnackDraw/TxtTitle [Text] \"抽取小吃\"", draw);

            // The wait of 11 covers the highlight running before the result panel shows.
            var got = Show(game, "click UiSnackDraw/BtnCompound\nwait 11");
            Assert.Contains("UiSnackDrawGet/TxtGetType [Text] \"恭喜获得1份臭豆腐\"", got);
            Assert.Contains("UiSnackDrawGet/TxtBtn [Text] \"去售卖\"", got);
            // Exactly one row is left highlighted, the prize.
            Assert.Equal("臭豆腐", game.Call(typeof(ShopTests), nameof(Highlighted)));
            Assert.Contains("\"other_booth\":\"1:30:1|2:26:1|3:18:1|4:12:1|5:10:1|6:6:1\"", game.Body("shop/lottery_result_v2"));
            // The get button on a snack prize opens the sell view.
            Assert.Contains("== UiSellView", Show(game, "click UiSnackDrawGet/BtnGet\nwait 0.5"));

            // the staple draw leads to the warehouse's staples; with five staples the highlight stops on the prize
            var five = Answer("staple/staple_lottery");
            while (five["data"].AsArray().Count > 5) five["data"].AsArray().RemoveAt(5);
            game.Server.SetAnswer("staple/staple_lottery", five.ToJsonString());
            // The sell view is closed so the draw opens on its own.
            game.Run("click UiSellView/BtnClose\nwait 1");
            game.Call(typeof(ShopTests), nameof(OpenSnackDraw));
            // BtnGo2Staple switches to the staple draw before the draw starts; the wait is 12
            // here.
            var staple = Show(game, "wait 1\nclick UiSnackDraw/BtnGo2Staple\nwait 0.5\nclick UiSnackDraw/BtnCompound\nwait 12");
            Assert.Contains("UiSnackDrawGet/TxtGetType [Text] \"恭喜获得2份1级黄酱\"", staple);
            Assert.Equal("1级黄酱", game.Call(typeof(ShopTests), nameof(Highlighted)));
            // The get button on a staple prize opens the warehouse, which prints TogRare on.
            Assert.Contains("UiWarehouse/TogRare [Toggle] on", Show(game, "click UiSnackDrawGet/BtnGet\nwait 0.5"));
        }
    }
}
