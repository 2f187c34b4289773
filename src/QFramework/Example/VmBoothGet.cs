/*
 * Backs the panel shown when a booth is obtained. ShowBoothGet picks the animation name and shop
 * title by booth type, pushes the UiBoothGet panel and arms the OK button. Pressing OK plays a
 * one-shot build animation on the matching shop, sets DataMng.IsBuilding and pops the panel. When
 * that animation completes, OnCoinAnimationEventHand refreshes every shop, updates prosperity,
 * runs novice-step hooks and clears IsBuilding.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Proxy.Targets;
using System.Linq.Expressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
public class VmBoothGet : VmBase {
    public VmString DragonBonePath = new VmString();
    public VmString TxtNameShop = new VmString();
    public VmBtn BtnOK = new VmBtn();
    /// <summary>
    /// Parallel to NameDragon and indexed by booth type, so type must be 0 to 5 or the lookup
    /// throws.
    /// </summary>
    string[] NameShop = new string[] { "猫不理包子铺", "冰冰糖葫芦", "山城微辣烫", "胖哥烧烤摊", "双手抓饼", "统一台湾奶茶" };
    string[] NameDragon = new string[] { "shop01", "shop02", "shop03", "shop04", "shop05", "shop06" };
    DataBooth mData;

    /// <summary>
    /// The handler is stored once in a field so the same delegate instance is handed to
    /// AddEventListener.
    /// </summary>
    public VmBoothGet() {
        this.dbDragon = OnCoinAnimationEventHand;
    }
    private void OnCoinAnimationEventHand(string type, DragonBones.EventObject obj) {
        foreach(var item in MonoSingleton<ShopMng>.Instance.mShops) {
            item.InitByItemStand(item.mData);
        }
        var points = VmCenter.GetVm<VmNewGameMain>().ShowProsperity();
        if (DataMng.mUserData.StepCurNovice == 2) {
            SpawnTourist.Ins.GetOneOnNewHand();
        }      
        // points is the value returned by ShowProsperity just above.
        if (points == 6 && DataMng.mUserData.StepCurNovice == 5) {
            VmCenter.GetVm<VmNewGuide>().PreShowWaiMai();
        }
        DataMng.IsBuilding = false;
    }
    DragonBones.ListenerDelegate<DragonBones.EventObject> dbDragon;
    public void ShowBoothGet(DataBooth data) {
        DragonBonePath.Value = NameDragon[data.type];
        TxtNameShop.Value = NameShop[data.type];
        mData = data;
        BlackBg.Push<UiBoothGet>(UILevel.Pop,null, UILevel.Pop);
        BtnOK.DelOnBtn = () => {
            var dbArmature = CL.MonoSingleton<ResManager>.Instance.SetADragonBone("Build", MonoSingleton<ShopMng>.Instance.mShops[mData.type].transform, false, 3);
            dbArmature.sortingOrder = 5000;
            dbArmature.AddEventListener(DragonBones.EventObject.COMPLETE, dbDragon);
            DataMng.IsBuilding = true;
            // playTimes 1 plays the animation once, so COMPLETE fires and IsBuilding is cleared
            // again.
            dbArmature.animation.Play("2", 1);
            BlackBg.Pop();
        };
    }
}
}
