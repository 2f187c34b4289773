// J48-J51: the street (customers buying at booths, renting and upgrading booths, the visitor chain and the take-out
// courier, the camera, chat bubbles, the sale and store buildings), run through the world's own classes on
// the Map scene's objects that World.Build makes. Also the rules under them: payment, booth figures, BigVal, CLMath.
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

namespace Game.Tests
{
    /// <summary>The rest of the Map scene (path points, spawners and their prefabs, camera control, sale and store
    /// buildings), and in-game probes. Runs inside the game's context through GameSession.Call.</summary>
    public static class World
    {
        public static void Build()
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

        /// <summary>The holiday double income, as its ad grants it, for the next seconds.</summary>
        public static void DoubleIncome(int seconds) { DataMng.Instance.TimeDouble = CLMath.GetUnixTime() + seconds; }

    }

    public class WorldTests
    {
        static string[] Lines(string output) { return output.Split('\n', StringSplitOptions.RemoveEmptyEntries); }

        static JsonNode Answer(string endpoint)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "answers", endpoint + ".json")));
        }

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
            // The first two booths let every customer in, at 20 coins a meal.
            var index = Booths(b => { b[0]["rand"] = 100; b[1]["rand"] = 100; b[1]["selling_price"] = 20; });
            using var game = LoggedIn(s => s.SetAnswer("index/index", index.ToJsonString()));
            long coin = (long)Probe(game, nameof(World.Coin));
            game.Wait(4);
            Assert.Contains("2", (string[])Probe(game, nameof(World.CustomerStates)));

            // A tap ends the meal: the booth is paid and shows what it earned.
            Assert.True((bool)Probe(game, nameof(World.TapEatingCustomer)));
            game.Wait(0.1);
            Assert.Equal(coin + 20, (long)Probe(game, nameof(World.Coin)));
            Assert.Contains("UiGameEffect/PoolFlyTxt/mPrefab(Clone)/mText [Text] \"+ 20\"", Lines(game.Show()));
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
    }
}
