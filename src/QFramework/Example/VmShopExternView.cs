/*
 * Holds the state behind UiShopExternView: four list view models, two tab toggles, the flags that
 * pick the visible tab, and the empty-state flag. The update methods fill the lists from the given
 * data objects, and UpdateVm opens the panel first. Tab handlers act only when a toggle turns on.
 * They switch isShop and isMaterial and recolour the panel's tab labels through UIKit.GetPanel, so
 * they rely on the panel being available.
 */
using System.Collections.Generic;
using DG.Tweening;
using Loxodon.Framework.Observables;
using QF;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmShopExternView: VmBase
    {
        CL.CUiList cUiList;
        public VmList mList = new VmList();
        public VmList mKindList = new VmList();
        public VmList mLevelList = new VmList();
        public VmList mStapleList = new VmList();
        
        public VmTog TogShop = new VmTog(1);
        public VmTog TogMaterial = new VmTog(2);

        public VmBool isShop = new VmBool(true);
        public VmBool isMaterial = new VmBool(false);

        public VmBtn BtnLvLeft = new VmBtn();
        public VmBtn BtnLvRight = new VmBtn();

        List<UiItemStapleLevel> lvList = new List<UiItemStapleLevel>();

        public VmBool ShowNoData = new VmBool();
        public VmShopExternView()
        {
            TogShop.DelOnTog = (isOn) => 
            {
                // The off event of the other toggle is ignored; only the toggle that turns on
                // changes the flags.
                if (isOn)
                {
                    isShop.Value = true;
                    isMaterial.Value = false;

                    UIKit.GetPanel<UiShopExternView>().TxtShop.faceColor = new Color32(72, 102, 144, 255);
                    UIKit.GetPanel<UiShopExternView>().TxtMaterial.faceColor = new Color32(121, 172, 222, 255);
                }
            };
            TogMaterial.DelOnTog = (isOn) =>
            {
                if (isOn)
                {
                    isShop.Value = false;
                    isMaterial.Value = true;

                    UIKit.GetPanel<UiShopExternView>().TxtShop.faceColor = new Color32(121, 172, 222, 255);
                    UIKit.GetPanel<UiShopExternView>().TxtMaterial.faceColor = new Color32(72, 102, 144, 255);

                    // Only the material tab asks UiCenter to show the staple view when it is
                    // selected.
                    UiCenter.Instance.ShowStapleView();
                }
            };

            // These handlers only log. The panel's arrow buttons of the same names are wired
            // directly to scrolling in UiShopExternView, not to these.
            BtnLvLeft.DelOnBtn = () => 
            {
                Debug.LogError("BtnLvLeft");
            };
            BtnLvRight.DelOnBtn = () =>
            {
                Debug.LogError("BtnLvRight");
            };

        }


        public void UpdateVm(Shop shop)
        {
            // Opens the panel before filling the list, so the bound view exists when items arrive.
            UIKit.OpenPanel<UiShopExternView>();
            mList.SetListItem<ModeItemShop, VmItemShop>(shop.data);
        }

        public void UpdateKindLvListVm(InfoStapleKlList list)
        {
            mKindList.SetListItem<ItemStapleKind, VmItemStapleKind>(list.data.type_list);
            mLevelList.SetListItem<ItemStapleLevel, VmItemStapleLevel>(list.data.level_list);
        }

        public void UpdateStapleListVm(InfoShopStapleList info)
        {
            mStapleList.SetListItem<ItemShopStaple, VmItemShopStaple>(info.data.list);
        }

        public void InitLvTog()
        {
            // Needs the level list to be filled with at least one item already, because it turns
            // on the first item's toggle.
            UIKit.GetPanel<UiShopExternView>().StapleLevelList.mListItem[0].GetComponent<UiItemStapleLevel>().Tog.isOn = true;
        }
    }
}
