// Stands for the Map scene's objects that the screens' code reaches (scenes are not written): the main camera, the
// blocker under the UI, and six booths under ShopMng. Built inside the game's context by GameSession.
using UnityEngine;

namespace Game.Tests
{
    public static class MapScene
    {
        public static void Build()
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

            var under = new GameObject("UnderUi");
            under.SetActive(false);
            under.AddComponent<UnderUi>().GoCtrlCamera = new GameObject("CtrlCamera");
            under.SetActive(true);

            var shops = new GameObject("ShopMng");
            shops.SetActive(false);
            for (int i = 0; i < 6; i++)
            {
                var booth = new GameObject("Booth" + i);
                booth.transform.SetParent(shops.transform);
                booth.transform.position = new Vector3(i * 2, 0, 0);
                booth.AddComponent<BoxCollider2D>();
                new GameObject("Armature").AddComponent<DragonBones.UnityArmatureComponent>().transform.SetParent(booth.transform);
                var shop = booth.AddComponent<ShopBase>();
                shop.TranBuild = Child(booth, "Build");
                shop.TranStand = Child(booth, "Stand");
                shop.TranPricePos = Child(booth, "Price");
                shop.TranPosLvUp = Child(booth, "PosLvUp");
                shop.mPosSite = new Transform[8];
                for (int k = 0; k < 8; k++) shop.mPosSite[k] = Child(booth, "Site" + k);
            }
            shops.AddComponent<ShopMng>();
            shops.SetActive(true);
        }

        static Transform Child(GameObject parent, string name)
        {
            var t = new GameObject(name).transform;
            t.SetParent(parent.transform);
            return t;
        }
    }
}
