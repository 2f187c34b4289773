/*
 * Fills a staple-category tab from an ItemStapleKind. The title and type go to the bound strings.
 * When a different category is switched on, the toggle handler stores the type in DataMng,
 * requests staple data for the current type and level, and resets the level list position in
 * UiShopExternView.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;

namespace QFramework.Example
{
    public class VmItemStapleKind : VmBase
    {
        public VmString TxtKind = new VmString();
        public VmString TxtType = new VmString();
        public VmBool IsSelect = new VmBool();
        public VmTog TogKind = new VmTog();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemStapleKind;

            // A null title becomes empty text; type is copied as is.
            TxtKind.Value = item.title ?? "";
            TxtType.Value = item.type;

            TogKind.DelOnTog = (isOn) =>
            {
                // Switching off, or re-selecting the current type, sends no new request.
                if (isOn && DataMng.StapleStrType != item.type)
                {
                    DataMng.StapleStrType = item.type;
                    UiCenter.Instance.GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);
                    UIKit.GetPanel<UiShopExternView>().ResetLvPos(DataMng.StapleStrLevel, DataMng.mShopStapleKlList.data.level_list.Count);
                }
            };
        }

        public void UpdataVm()
        {
            
        }


    }
}
