// The street (customers buying at booths, renting and upgrading booths, the visitor chain and the take-out
// courier, the camera, chat bubbles, the sale and store buildings), run through the world's own classes on
// the Map scene's objects that World makes. Also the rules under them: payment, booth figures, BigVal, CLMath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using CL;
using DragonBones;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests
{
    /// <summary>The rest of the Map scene (path points, spawners and their prefabs, camera control, sale and store
    /// buildings), and in-game probes. Runs inside the game's context through GameSession.Call.</summary>
    public static class World
    {
        /// <summary>The objects appear when the Map scene loads, after the home index came.</summary>
        public static void Build()
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Map") Make(); };
        }

        static void Make()
        {
            var choose = new GameObject("ChooseMng");
            choose.SetActive(false);
            var mng = choose.AddComponent<ChooseMng>();
            int row = 0;
            List<ChoosePoint> Points(int count)
            {
                var list = new List<ChoosePoint>();
                float y = -0.2f * row++;
                for (int i = 0; i < count; i++)
                {
                    var p = new GameObject("Point" + row + "_" + i).AddComponent<ChoosePoint>();
                    p.transform.SetParent(choose.transform);
                    p.Index = i;
                    p.LisPos = new List<UnityEngine.Vector3> { new UnityEngine.Vector3(0.5f * i, y, 0) };
                    list.Add(p);
                }
                return list;
            }
            mng.mLisChoosePoint = Points(12);
            mng.mLisSelPosAi010 = Points(2);
            mng.mLisSelPosShop00 = Points(3);
            mng.mLisSelPosShop01 = Points(4);
            mng.mLisSelPosAi0100 = Points(3);
            mng.mLisSelPosShop03 = Points(2);
            mng.mLisSelPosShop04 = Points(5);
            mng.mLisSelPosShop05 = Points(3);
            mng.mLisSelPosNPC = Points(8);
            mng.mLisSelPosWaiMai00 = Points(6);
            mng.mLisSelPosWaiMai01 = Points(6);
            mng.mLisSelPosWaiMai02 = Points(6);
            mng.mLisSelPosWaiMai03 = Points(6);
            mng.mLisSelPosWaiMai04 = Points(6);
            mng.mLisSelPosWaiMai05 = Points(6);
            mng.mLisSelPosWaiMaiNewHand = Points(1);
            choose.SetActive(true);

            var tourist = new GameObject("SpawnTourist");
            tourist.SetActive(false);
            var spawn = tourist.AddComponent<SpawnTourist>();
            spawn.TranStart = tourist.transform;
            spawn.MyPool = Child(tourist, "Pool").AddComponent<PoolMultiple>();
            spawn.MyPool.mPrefabs.Add(Walker<MoveBase>(spawn.MyPool.gameObject, "Customer"));
            tourist.SetActive(true);

            Spawner<SpawnKuaiDi, ManKuaiDi>((s, p) => s.MyPool = p);
            Spawner<SpawnTuHao, ManTuHao>((s, p) => s.MyPool = p);
            Spawner<SpawnXueZhe, ManXueZhe>((s, p) => s.MyPool = p);
            Spawner<SpawnTanXian, ManTanXian>((s, p) => s.MyPool = p);
            Spawner<SpawnWaiMai, ManWaiMai>((s, p) => s.MyPool = p);

            foreach (var building in new[] { typeof(GoSale), typeof(GoStore) })
            {
                var go = new GameObject(building.Name);
                go.SetActive(false);
                go.AddComponent<BoxCollider2D>();
                Child(go, "Armature").AddComponent<UnityArmatureComponent>();
                go.AddComponent(building);
                go.SetActive(true);
            }

            Camera.main.gameObject.AddComponent<AdjustCamera>();
            var ctrl = UnderUi.Ins.GoCtrlCamera;
            ctrl.AddComponent<BoxCollider2D>();
            ctrl.AddComponent<CtrlCamera>();
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        /// <summary>A walker prefab under its pool: the script, a collider and an armature child.</summary>
        static GameObject Walker<T>(GameObject pool, string name) where T : Component
        {
            var prefab = new GameObject(name);
            prefab.SetActive(false);
            prefab.transform.SetParent(pool.transform);
            prefab.AddComponent<BoxCollider2D>();
            var armature = Child(prefab, "Armature").AddComponent<UnityArmatureComponent>();
            var walker = prefab.AddComponent<T>();
            if (walker is AiBase ai) ai.armatureComp = armature;
            return prefab;
        }

        static void Spawner<TSpawn, TMan>(Action<TSpawn, Pool> setPool) where TSpawn : Component where TMan : Component
        {
            var go = new GameObject(typeof(TSpawn).Name);
            go.SetActive(false);
            var pool = Child(go, "Pool").AddComponent<Pool>();
            pool.mPrefab = Walker<TMan>(pool.gameObject, typeof(TMan).Name);
            setPool(go.AddComponent<TSpawn>(), pool);
            go.SetActive(true);
        }

        /// <summary>A tap on a world object: it reaches OnMouseDown only through an enabled collider, and hits no UI.</summary>
        public static bool Tap(GameObject go, string message = "OnMouseDown")
        {
            var collider = go.GetComponent<Collider2D>();
            if (!go.activeInHierarchy || collider == null || !collider.enabled) return false;
            EventSystem.current.SetSelectedGameObject(null);
            go.SendMessage(message);
            return true;
        }

        public static bool TapBooth(int i) { return Tap(ShopMng.Instance.mShops[i].gameObject); }

        /// <summary>What a booth shows: its stand once rented, else the empty lot.</summary>
        public static string BoothLook(int i)
        {
            var shop = ShopMng.Instance.mShops[i];
            return (shop.TranStand.gameObject.activeSelf ? "stand" : "") + (shop.TranBuild.gameObject.activeSelf ? "lot" : "");
        }

        /// <summary>The visitors in the street (scholar, courier, rich man, explorer, take-out courier).</summary>
        public static string[] Visitors()
        {
            return UnityEngine.Object.FindObjectsOfType<CL.PoolObj>()
                .Where(v => v is AiBase || v is ManWaiMai).Select(v => v.GetType().Name).ToArray();
        }

        /// <summary>Sends take-out couriers; each starts on the path of its booth, so their start rows tell how many booths they go to.</summary>
        public static int CourierBooths(int couriers)
        {
            var rows = new HashSet<float>();
            for (int i = 0; i < couriers; i++)
            {
                SpawnWaiMai.Ins.GetOneWaiMai(30);
                rows.Add(SpawnWaiMai.Ins.MyPool.GetComponentsInChildren<ManWaiMai>().Last().transform.position.y);
            }
            return rows.Count;
        }

        /// <summary>A finger down on the street at screen height from, then dragged to height to.</summary>
        public static bool Drag(float from, float to)
        {
            var street = UnderUi.Ins.GoCtrlCamera;
            Input.mousePosition = new UnityEngine.Vector3(540, from, 0);
            if (!Tap(street)) return false;
            Input.mousePosition = new UnityEngine.Vector3(540, to, 0);
            return Tap(street, "OnMouseDrag");
        }

        public static float CameraY() { return Camera.main.transform.position.y; }

        public static float LevelLabelY(int booth) { return ShopMng.Instance.mShops[booth].mItemLvUp.transform.localPosition.y; }

        /// <summary>What the booths say, as "type:text", while their bubble shows.</summary>
        public static string[] BoothTalk()
        {
            return ShopMng.Instance.mShops.Where(s => s.mItemTanFan != null && s.mItemTanFan.GoBoard.activeSelf)
                .Select(s => s.mData.type + ":" + s.mItemTanFan.TxtTanFan.text).ToArray();
        }

        /// <summary>A booth's bubble starts hidden, as its prefab has it (a placeholder shows all its children).</summary>
        public static void HideBoothBubbles()
        {
            foreach (var shop in ShopMng.Instance.mShops) shop.mItemTanFan.GoBoard.SetActive(false);
        }

        public static string[] CustomerTalk()
        {
            return UnityEngine.Object.FindObjectsOfType<UiItemGameTalkOnAi>().Select(t => t.TxtTips.text).ToArray();
        }

        public static bool TapBuilding(string name) { return Tap(GameObject.Find(name)); }

        public static string BuildingLook(string name)
        {
            var go = GameObject.Find(name);
            return go.transform.Find("Armature").gameObject.activeSelf && go.GetComponent<Collider2D>().enabled ? "shown" : "hidden";
        }

        /// <summary>What a snack draw or the unlocked sale sends.</summary>
        public static void SaleOpens() { TypeEventSystem.Send(new EventOnSaleOpen { show = true }); }

        public static long Coin() { return DataMng.mUserData.Coin; }

        static IEnumerable<MoveBase> Customers()
        {
            return SpawnTourist.Ins.MyPool.GetComponentsInChildren<MoveBase>(true).Where(m => m.name.EndsWith("(Clone)"));
        }

        /// <summary>The states of the customers in the street: 0 walking, 1 seated, 2 eating, 3 paid and leaving.</summary>
        public static string[] CustomerStates()
        {
            return Customers().Where(m => m.gameObject.activeSelf).Select(m => m.ManState.ToString()).ToArray();
        }

        /// <summary>Taps the first eating customer.</summary>
        public static bool TapEatingCustomer()
        {
            var man = Customers().FirstOrDefault(m => m.gameObject.activeSelf && m.ManState == 2);
            return man != null && Tap(man.gameObject);
        }

        /// <summary>What a flyer brings: a named customer who pays leaflet_double times.</summary>
        public static void LeafletCustomer() { SpawnTourist.Ins.GetOne("01"); }

        /// <summary>The novice guide's step.</summary>
        public static int GuideStep() { return DataMng.mUserData.StepCurNovice; }

        /// <summary>The holiday double income, as its ad grants it, for the next seconds.</summary>
        public static void DoubleIncome(int seconds) { DataMng.Instance.TimeDouble = CLMath.GetUnixTime() + seconds; }

    }

    public class WorldTests
    {
        static GameSession LoggedIn(Action<GameServer.Server> beforeBoot = null)
        {
            var game = new GameSession(beforeBoot);
            game.Call(typeof(World), nameof(World.Build));
            game.Wait(3);
            game.Run("click UiUserAgree/BtnAgree\nclick UiLogin/BtnLoginWechat");
            game.Wait(6);
            return game;
        }

        static object Probe(GameSession game, string method, params object[] args) { return game.Call(typeof(World), method, args); }

        /// <summary>The account's home index with its booths changed: rand is the chance in 100 that a passer-by goes in.</summary>
        static JsonNode Booths(Action<JsonArray> change)
        {
            var index = Answer("index/index");
            change(index["data"]["booth"].AsArray());
            return index;
        }

        [Fact]
        public void CustomersBuyAtBoothsAndCoinsRise()
        {
            // The default answers: each booth lets a passer-by in by its own chance.
            using var game = LoggedIn();
            long coin = (long)Probe(game, nameof(World.Coin));
            game.Wait(4);
            Assert.Contains("2", (string[])Probe(game, nameof(World.CustomerStates)));

            // A tap ends the meal: the booth is paid and shows what it earned.
            Assert.True((bool)Probe(game, nameof(World.TapEatingCustomer)));
            game.Wait(0.1);
            long paid = (long)Probe(game, nameof(World.Coin)) - coin;
            Assert.True(paid > 0);
            Assert.Contains($"UiGameEffect/PoolFlyTxt/mPrefab(Clone)/mText [Text] \"+ {paid}\"", Lines(game.Show()));
            // Paid, the customer walks off down the street.
            Assert.Contains("3", (string[])Probe(game, nameof(World.CustomerStates)));
        }

        [Fact]
        public void RentABoothByTappingItsLot()
        {
            // A new player with 5000 coins and an unrented booth; the guide is skipped.
            var index = Booths(b => b[5]["status"] = false);
            index["data"]["possession"]["is_seller"] = false;
            index["data"]["possession"]["coin"] = 5000;
            index["data"]["street"]["prosperity"] = 50;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            game.Run("click UiNewGuide/BtnSkip");
            game.Wait(2);
            var screen = Lines(game.Show());
            Assert.Contains("UiGameEffect/PoolPrice/mPrefab(Clone) [Text] \"6000\"", screen);
            Assert.Contains("UiGameEffect/PoolPrice/mPrefab(Clone) [Text] \"1000\"", screen);

            Assert.True((bool)Probe(game, nameof(World.TapBooth), 5));
            game.Wait(0.1);
            Assert.Contains("UiToast/TxtTips [Text] \"金币不足\"", Lines(game.Show()));

            Assert.True((bool)Probe(game, nameof(World.TapBooth), 0));
            game.Wait(0.1);
            Assert.Contains("UiBoothGet/TxtGetType [Text] \"猫不理包子铺\"", Lines(game.Show()));
            Assert.Equal(4000L, Probe(game, nameof(World.Coin)));
            Assert.Equal("lot", Probe(game, nameof(World.BoothLook), 0));

            // Building takes its animation; then the stand is up with its level label, and the lot takes no more taps.
            game.Run("click UiBoothGet/BtnOk");
            game.Wait(2);
            screen = Lines(game.Show());
            Assert.Equal("stand", Probe(game, nameof(World.BoothLook), 0));
            Assert.Contains("UiGameEffect/PoolLvUp/mPrefab(Clone)/Txt [Text] \"Lv.1\"", screen);
            Assert.DoesNotContain("UiGameEffect/PoolPrice/mPrefab(Clone) [Text] \"1000\"", screen);
            Assert.False((bool)Probe(game, nameof(World.TapBooth), 0));
        }

        [Fact]
        public void NoviceGuidePlaysThroughFromTheFirstRentToTheLastProsperity()
        {
            // A new player: no booth rented, one prosperity below 100, no snack drawn yet; meals and orders take no time.
            var index = Booths(b => { foreach (var booth in b) { booth["status"] = false; booth["cooking_seconds"] = 0; } });
            index["data"]["possession"]["is_seller"] = false;
            index["data"]["possession"]["rand_num"] = 0;
            index["data"]["street"]["prosperity"] = 99;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            long coin = (long)Probe(game, nameof(World.Coin));
            Assert.Contains("UiNewGuide/TxtStep [Text] \"点击空地, 租下第一个摊位\"", Lines(game.Show()));
            // The guide rents the first two booths itself: a tap on a lot is no rent.
            Assert.True((bool)Probe(game, nameof(World.TapBooth), 0));
            game.Wait(0.2);
            Assert.Equal("lot", Probe(game, nameof(World.BoothLook), 0));

            // The guide's rent takes the first lot; built, its first customer sits down.
            game.Run("click UiNewGuide/BtnRent\nwait 0.2");
            Assert.Equal((coin - 1000, 2), ((long)Probe(game, nameof(World.Coin)), (int)Probe(game, nameof(World.GuideStep))));
            game.Run("click UiBoothGet/BtnOk\nwait 3");
            Assert.Contains("UiNewGuide/TxtStep [Text] \"点击顾客, 让他马上吃完\"", Lines(game.Show()));
            Assert.True((bool)Probe(game, nameof(World.TapEatingCustomer)));
            game.Wait(0.2);
            Assert.Contains("UiNewGuide/TxtStep [Text] \"继续租下摊位\"", Lines(game.Show()));

            game.Run("click UiNewGuide/BtnRent\nwait 0.2\nclick UiBoothGet/BtnOk\nwait 3");
            Assert.Equal(5, (int)Probe(game, nameof(World.GuideStep)));
            for (int i = 2; i < 6; i++)
            {
                Assert.True((bool)Probe(game, nameof(World.TapBooth), i));
                game.Run("wait 0.2\nclick UiBoothGet/BtnOk\nwait 3");
                Assert.Equal("stand", Probe(game, nameof(World.BoothLook), i));
            }

            // All six rented, the guide's courier comes to the third booth and stays with his orders done until tapped.
            Assert.Contains("UiNewGuide/TxtStep [Text] \"外卖小哥来了, 等外卖做好后点击他\"", Lines(game.Show()));
            Assert.True(Until(game, () => Lines(game.Show()).Contains("UiGameEffect/PoolWaiMai/mPrefab(Clone)/mText [Text] \"20/20\""), 10));
            game.Run("wait 5\nclick UiGameEffect/PoolWaiMai/mPrefab(Clone)/BtnClick\nclick UiTakeOutTip/BtnWatch\nwait 3\nclick UiTakeoutGet/BtnGet\nwait 1");
            Assert.Contains("UiNewGuide/TxtStep [Text] \"按住按钮, 提升繁荣度\"", Lines(game.Show()));

            // Prosperity 100 draws the first snack; closing the sale it leads to asks for more prosperity, which ends the guide.
            game.Run("press UiNewGameMain/BtnExConsume\nrelease UiNewGameMain/BtnExConsume\nwait 1");
            var screen = Lines(game.Show());
            Assert.DoesNotContain("== UiNewGuide", screen);
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"100\"", screen);
            game.Run("click UiSnackDraw/BtnCompound\nwait 11\nclick UiSnackDrawGet/BtnGet\nwait 0.5\nclick UiSellView/BtnClose\nwait 0.5");
            Assert.Contains("UiNewGuide/TxtStep [Text] \"继续提升繁荣度\"", Lines(game.Show()));
            game.Run("press UiNewGameMain/BtnExConsume\nrelease UiNewGameMain/BtnExConsume\nwait 1");
            screen = Lines(game.Show());
            Assert.DoesNotContain("== UiNewGuide", screen);
            Assert.Contains("UiNewGameMain/TxtPrograss [Text] \"101\"", screen);
            Assert.Equal(int.MaxValue, (int)Probe(game, nameof(World.GuideStep)));
        }

        [Fact]
        public void UpgradeABoothFromItsLevelLabel()
        {
            // The first booth at level 48, two below its third star; coins for two upgrades.
            var index = Booths(b => b[0]["level"] = 48);
            index["data"]["possession"]["coin"] = 22100;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            game.Run("click UiGameEffect/PoolLvUp/mPrefab(Clone)/Btn");
            var screen = Lines(game.Show());
            Assert.Contains("UiBoothUpLevel/TxtCurLevel [Text] \"等级:48\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtNextLevel [Text] \"等级:50\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtNeedPrice [Text] \"1.09万\"", screen);
            Assert.Contains("UiBoothUpLevel/Bar [Image] 0.92", screen);

            // A level costs the fee, which then grows by the tier's step (300 from level 25 to 50).
            game.Run("click UiBoothUpLevel/BtnEx");
            screen = Lines(game.Show());
            Assert.Contains("UiBoothUpLevel/TxtCurLevel [Text] \"等级:49\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtNeedPrice [Text] \"1.12万\"", screen);
            Assert.Contains("UiGameEffect/PoolLvUp/mPrefab(Clone)/Txt [Text] \"Lv.49\"", screen);
            Assert.Equal(11200L, Probe(game, nameof(World.Coin)));

            // The level of a star goes through the server and adds the star's bonus.
            game.Run("click UiBoothUpLevel/BtnEx");
            game.Wait(1);
            screen = Lines(game.Show());
            Assert.Contains("UiBoothUpStar/TxtStar [Text] \"星级：3\"", screen);
            Assert.Contains("UiBoothUpStar/TxtPrice [Text] \"35\"", screen);
            Assert.Contains("UiBoothUpStar/TxtPeopelNum [Text] \"5\"", screen);
            Assert.Contains("UiBoothUpStar/TxtSpeed [Text] \"7\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtNextLevel [Text] \"等级:100\"", screen);
            Assert.Contains("UiGameEffect/PoolLvUp/mPrefab(Clone)/Txt [Text] \"Lv.50\"", screen);
            Assert.Equal(0L, Probe(game, nameof(World.Coin)));
            Assert.Contains(game.Server.Requests, r => r.Endpoint == "booth/upgrade_booth" && r.Body.Contains("\"level\":50"));

            game.Run("click UiBoothUpStar/BtnClose\nclick UiBoothUpLevel/BtnEx");
            screen = Lines(game.Show());
            Assert.Contains("UiToast/TxtTips [Text] \"金币不足\"", screen);
            Assert.Contains("UiBoothUpLevel/TxtCurLevel [Text] \"等级:50\"", screen);
        }

        static bool Until(GameSession game, Func<bool> condition, double seconds)
        {
            for (double t = 0; t < seconds; t += 0.25)
            {
                if (condition()) return true;
                game.Wait(0.25);
            }
            return condition();
        }

        /// <summary>The home index with visitors every 1-2 s, waiting 2 s; only the roles given have a chance.</summary>
        static JsonNode Visitors(params int[] roles)
        {
            var index = Answer("index/index");
            var npc = index["data"]["npc_npc"];
            npc["cooling_sec_min"] = 1;
            npc["cooling_sec_max"] = 2;
            foreach (var role in npc["role_list"].AsArray())
            {
                role["chance"] = roles.Contains((int)role["role"]) ? 1 : 0;
                role["waiting_sec"] = 2;
            }
            return index;
        }

        [Fact]
        public void VisitorsComeOneAfterAnother()
        {
            // The courier is a hundred times likelier than the scholar but has no visits left today.
            var index = Visitors(3);
            index["data"]["npc_npc"]["role_list"][0]["chance"] = 100;
            index["data"]["npc_npc"]["role_list"][0]["reduce_num"] = 0;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            const string bubble = "UiGameEffect/PoolXueZhe/mPrefab(Clone)/BtnClick [Button]";
            Assert.True(Until(game, () => Lines(game.Show()).Contains(bubble), 10));
            Assert.Equal(new[] { "ManXueZhe" }, (string[])Probe(game, nameof(World.Visitors)));

            // Untapped, the scholar walks on after its wait and leaves at the end of the street; then the next one comes.
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.Visitors))).Length == 0, 10));
            Assert.DoesNotContain(bubble, Lines(game.Show()));
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.Visitors))).Length == 1, 5));
            Assert.Equal(new[] { "ManXueZhe" }, (string[])Probe(game, nameof(World.Visitors)));
        }

        [Fact]
        public void TakeOutCourierCooksTwentyOrdersThenLeavesOnTap()
        {
            var index = Visitors(1);
            foreach (var booth in index["data"]["booth"].AsArray()) booth["cooking_seconds"] = 0;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            Assert.True(Until(game, () => Lines(game.Show()).Contains("UiGameEffect/PoolWaiMai/mPrefab(Clone)/mText [Text] \"20/20\""), 15));
            // Done, the courier can be tapped: the tip tells the take-out's earnings; closing it sends the courier off.
            game.Run("click UiGameEffect/PoolWaiMai/mPrefab(Clone)/BtnClick");
            Assert.Contains(Lines(game.Show()), l => l.StartsWith("UiTakeOutTip/TxtTip [Text] \"这单外卖获得了<color=#D4332B>") && l.EndsWith("金币</color>收益\""));
            game.Run("click UiTakeOutTip/BtnClose");
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.Visitors))).Length == 0, 10));
            Assert.DoesNotContain("UiGameEffect/PoolWaiMai/mPrefab(Clone)/BtnClick [Button]", Lines(game.Show()));
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.Visitors))).Length == 1, 5));

            // Couriers go to the rented booths at random, not all to the first.
            Assert.True((int)Probe(game, nameof(World.CourierBooths), 12) > 1);
        }

        [Fact]
        public void DraggingScrollsTheStreetWithinItsBounds()
        {
            using var game = LoggedIn();
            float top = (float)Probe(game, nameof(World.CameraY));
            // Behind the notice the street does not take the finger.
            Assert.False((bool)Probe(game, nameof(World.Drag), 500f, 700f));
            game.Run("click UiAnnounce/BtnClose\nclick UiOnLineBack/BtnClose");
            game.Wait(1);
            float label = (float)Probe(game, nameof(World.LevelLabelY), 0);

            // A drag up scrolls down at most 5 units, and the booths' labels follow.
            Assert.True((bool)Probe(game, nameof(World.Drag), 500f, 700f));
            game.Wait(2);
            Assert.Equal(top - 5, (float)Probe(game, nameof(World.CameraY)), 3);
            Assert.True((float)Probe(game, nameof(World.LevelLabelY), 0) > label);
            // Never below the bottom of the street, nor above its top.
            Probe(game, nameof(World.Drag), 500f, 700f);
            game.Wait(2);
            Assert.Equal(0f, (float)Probe(game, nameof(World.CameraY)), 3);
            Probe(game, nameof(World.Drag), 700f, 500f);
            game.Wait(2);
            Probe(game, nameof(World.Drag), 700f, 500f);
            game.Wait(2);
            Assert.Equal(top, (float)Probe(game, nameof(World.CameraY)), 3);
        }

        [Fact]
        public void BoothsAndCustomersTalk()
        {
            using var game = LoggedIn();
            Probe(game, nameof(World.HideBoothBubbles));
            var init = Answer("index/initParams")["data"];
            // Every 8-15 s a booth says a line of its own for 5 s.
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.BoothTalk))).Length > 0, 16));
            var talk = ((string[])Probe(game, nameof(World.BoothTalk))).Single().Split(':');
            Assert.Contains(talk[1], init["booth_level"][int.Parse(talk[0])]["talk_list"].AsArray().Select(t => (string)t));
            game.Wait(5.2);
            Assert.Empty((string[])Probe(game, nameof(World.BoothTalk)));
            // Every 5-12 s a customer in the street says something.
            Assert.True(Until(game, () => ((string[])Probe(game, nameof(World.CustomerTalk))).Length > 0, 13));
            Assert.Contains(((string[])Probe(game, nameof(World.CustomerTalk))).Single(), init["customertalk"].AsArray().Select(t => (string)t));
        }

        [Fact]
        public void SaleAndStoreBuildingsOpenWhenThereIsSomethingToSell()
        {
            var index = Answer("index/index");
            index["data"]["possession"]["rand_num"] = 0;
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            game.Run("click UiAnnounce/BtnClose\nclick UiOnLineBack/BtnClose");
            Assert.Equal("hidden", Probe(game, nameof(World.BuildingLook), "GoSale"));
            Assert.False((bool)Probe(game, nameof(World.TapBuilding), "GoStore"));

            Probe(game, nameof(World.SaleOpens));
            Assert.Equal("shown", Probe(game, nameof(World.BuildingLook), "GoStore"));
            Assert.True((bool)Probe(game, nameof(World.TapBuilding), "GoSale"));
            game.Wait(0.5);
            Assert.Contains("== UiSellView", Lines(game.Show()));
            game.Run("click UiSellView/BtnClose");
            Assert.True((bool)Probe(game, nameof(World.TapBuilding), "GoStore"));
            game.Wait(0.5);
            Assert.Contains("== UiWarehouse", Lines(game.Show()));
        }

        [Fact]
        public void SpeedUpEndsMealsSoonerAndPaymentsStackTheMultipliers()
        {
            // No customers of its own: only the one from a flyer.
            var index = Booths(b => { b[0]["rand"] = 100; b[1]["rand"] = 100; b[1]["selling_price"] = 20; });
            var init = Answer("index/initParams");
            init["data"]["start_customer_num"] = 0;
            using var game = LoggedIn(s => { s.SetAnswer("index/index", index.ToJsonString()); s.SetAnswer("index/initParams", init.ToJsonString()); });
            long coin = (long)Probe(game, nameof(World.Coin));
            Probe(game, nameof(World.DoubleIncome), 600);
            Probe(game, nameof(World.LeafletCustomer));
            game.Wait(4);
            Assert.Equal(new[] { "2" }, (string[])Probe(game, nameof(World.CustomerStates)));

            // An 8 s meal at triple speed: 20 x holiday 2 x leaflet 2 x speed-up 3.
            game.Run("press UiNewGameMain/AddSpeed");
            game.Wait(1);
            Assert.Equal(coin + 240, (long)Probe(game, nameof(World.Coin)));
        }

        [Fact]
        public void BigValArithmeticAndFormatting()
        {
            Assert.Equal("1000", (new BigVal("999") + 1).Num);
            var minus = new BigVal(3) - new BigVal(5);
            Assert.Equal(("2", true), (minus.Num, minus.Negative));
            Assert.Equal("1", (new BigVal("1000") - new BigVal("999")).Num);
            var sum = new BigVal(-3) + new BigVal(-4);
            Assert.Equal(("7", true), (sum.Num, sum.Negative));
            Assert.Equal("408", (new BigVal(12) * new BigVal(34)).Num);
            Assert.Equal("142", (new BigVal(1000) / new BigVal(7)).Num);
            Assert.True(new BigVal("100") > new BigVal("99"));
            Assert.True(new BigVal(-3) < new BigVal(-2));
            Assert.True(new BigVal(-3) < new BigVal(2));
            Assert.Equal(0.33f, BigVal.GetPrecent(new BigVal(1), new BigVal(3)));

            Assert.Equal(new[] { "123", "1,234", "12.3K", "123K", "1.23M", "1.00G" },
                new[] { "123", "1234", "12345", "123456", "1234567", "1000000000" }.Select(n => new BigVal(n).ToString()));

            // The two-letter notation: each unit is a thousand times the one before.
            Assert.Equal((27, "BA"), (BigVal.GetUnit("2BA"), BigVal.GetStrUnit(27)));
            Assert.Equal("1.500AB", BigVal.ScaleAdd("1AB", "500AA"));
            Assert.True(BigVal.isACanSubB("1AB", "999AA"));
            Assert.Equal("1A", BigVal.SAdd("19", "1"));
        }

        [Fact]
        public void ClockAndVersionRules()
        {
            // The meal and cooking timers count tenths of a second of the same clock.
            long seconds = CLMath.GetUnixTime();
            Assert.InRange(CLMath.GetUnixTime(10) - 10 * seconds, 0, 20);
            Assert.Equal("25:01:01", CLMath.GetSpanTime(90061));
            Assert.Equal("02:05", CLMath.GetSpanTime2(3725));
            Assert.Equal("00:00:00", CLMath.GetSpanTimeByEnd(seconds - 5));
            Assert.True(CLMath.IsCountDown(seconds + 60));

            // 1 when the second version is newer, part by part as numbers.
            Assert.Equal(1, CLMath.CompareVersion("1.0.0", "1.0.1"));
            Assert.Equal(1, CLMath.CompareVersion("1.2.0", "1.10.0"));
            Assert.Equal(0, CLMath.CompareVersion("1.0.0", "1.0.0"));
            Assert.Equal(-1, CLMath.CompareVersion("2.0.0", "1.9.9"));
        }
    }
}
