/*
 * The view model behind the warehouse panel. The constructor wires the button and toggle handlers.
 * Turning on either tab sets the three section flags so that only its section shows. It also
 * recolors the two tab labels on the open UiWarehouse panel and calls into UiCenter. UpdateVm
 * fills the common and rare lists from warehouse data, and UpdateStaple sets the empty flag from
 * the staple count.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{
public class VmWarehouse : VmBase{
    public VmWarehouse(){
        this.BtnClose.DelOnBtn = () => {
            this.BtnClose.SetEnable(true);
            BlackBg.Pop();
        };
        // Off events are ignored, so only the tab being turned on updates the flags and the
        // labels.
        this.TogCommon.DelOnTog = isOn => {
            if (isOn) {
                this.isCommon.Value = true;
                this.isRare.Value = false;
                this.isEmpty.Value = false;
                // The chosen tab's label gets (72,102,144) and the other gets (121,172,222); the
                // rare handler swaps the two.
                UIKit.GetPanel<UiWarehouse>().TxtCommon.faceColor = new Color32(72, 102, 144, 255);
                UIKit.GetPanel<UiWarehouse>().TxtRare.faceColor = new Color32(121, 172, 222, 255);
                UiCenter.Instance.GetWarehouseData();
            }
        };
        this.TogRare.DelOnTog = isOn => {
            if (isOn) {
                this.isCommon.Value = false;
                this.isRare.Value = true;
                this.isEmpty.Value = false;
                UIKit.GetPanel<UiWarehouse>().TxtCommon.faceColor = new Color32(121, 172, 222, 255);
                UIKit.GetPanel<UiWarehouse>().TxtRare.faceColor = new Color32(72, 102, 144, 255);
                UiCenter.Instance.ShowUserStaple();
            }
        };
        this.BtnCookList.DelOnBtn = () => {
            this.BtnCookList.Interactable.Value = true;
            Debug.Log("Cook Rare Snack");
            // 跳转到制作列表
            UiCenter.Instance.ShowRareFood();
        };
    }
    
    public VmBtn BtnClose = new VmBtn();
    public VmList mList = new VmList();
    public VmList mRareList = new VmList();
    public VmList mStapleList = new VmList();
    public VmTog TogCommon = new VmTog(1);
    public VmTog TogRare = new VmTog(2);
    public VmBool isCommon = new VmBool(true);
    public VmBool isRare = new VmBool(false);
    public VmBool isEmpty = new VmBool(false);
    public VmBtn BtnCookList = new VmBtn();
    
    public void UpdateVm(Werehouse werehouse) {
        Debug.Log(werehouse.data.list.Count);
        this.mList.SetListItem<ItemWerehouse, VmItemWerehouse>(werehouse.data.list);
        this.mRareList.SetListItem<ItemWerehouse, VmItemWerehouse>(werehouse.data.rare_list);
    }

    public void UpdateStaple(Staplehouse staplehouse) {
        Debug.Log(staplehouse.data.list.Count);
        // A count of zero or less shows the empty state and returns early, while any positive
        // count clears it.
        if (staplehouse.data.list.Count <= 0) {
            this.isEmpty.Value = true;
            return;
        }

        this.isEmpty.Value = false;
    }
}
}
