/*
 * View model behind the sell panel UiSellView, holding the order, sell-record and rare-item lists,
 * buttons and visibility flags that the panel binds to. The constructor wires the handlers: the
 * order and detail buttons set isShowOder and isShowDetail to opposite values, and the two toggles
 * switch isCommon and isRare and recolour the panel's tab labels. The rare toggle also fetches the
 * rare list from the server. UpdateVm and GetListRare fill lists from asynchronous requests, while
 * ShowSellLog and UpdateSleeVm fill them from responses already fetched. Handlers reach the labels
 * and TempScroll through UIKit.GetPanel.
 */
using System;
using UnityEngine;
using QFramework;
using QFramework.Example;
using TMPro;

namespace QFramework.Example
{
public class VmSellView:VmPage
{
    public VmList mOderList = new VmList();
    public VmList mDetailList = new VmList();
    public VmList mListRare = new VmList();
    
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnSellDetail = new VmBtn();
    public VmBtn BtnOder = new VmBtn();
    
    public VmBool isShowDetail = new VmBool();
    public VmBool isShowOder = new VmBool();

    
    public VmTog TogCommon = new VmTog(1);
    public VmTog TogRare = new VmTog(2);
    
    /// <summary>
    /// The starting state matches the common tab being selected, which the panel's OnOpen also sets
    /// by turning TogCommon on.
    /// </summary>
    public VmBool isCommon = new VmBool(true);
    public VmBool isRare = new VmBool(false);
    
    
    
    public VmSellView()
    {
        // Close pops the black background and re-enables the button. When DataMng reports
        // IsGreenHand, ShowOpenEffect ensures FlyBtn is raised only the first time, and then guide
        // step 06 is shown and the finish request is sent.
        BtnClose.DelOnBtn = () =>
        {
            BlackBg.Pop();
            BtnClose.SetEnable(true);
            //开启新手引导
            if (MonoSingleton<DataMng>.Instance.IsGreenHand())
            {
                if (!DataMng.ShowOpenEffect)
                {
                    DataMng.ShowOpenEffect = true;
                    VmCenter.GetVm<VmNewGameMain>().FlyBtn.Value = true;
                }
                VmCenter.GetVm<VmNewGuide>().ShowStep06();
                WebCenter.ReqFinishGreenHand();
            }
        };
        // The detail and order buttons are exclusive. Each sets one flag true and the other false,
        // and the panel binds these flags to the activeSelf of DetailNode and OderNode.
        BtnSellDetail.DelOnBtn = () =>
        {
            //请求售卖记录
            Debug.Log("售卖记录");
            UiCenter.Instance.ShowSellLog();
            BtnSellDetail.SetEnable(true);
            isShowDetail.Value = true;
            isShowOder.Value = false;
        };
        BtnOder.DelOnBtn = () =>
        {
            Debug.Log("订单");
            BtnOder.SetEnable(true);
            isShowDetail.Value = false;
            isShowOder.Value = true;
            // Removes the panel's TempScroll object. The panel's OnOpen destroys it too if it is
            // still present.
            UnityEngine.Object.DestroyImmediate(UIKit.GetPanel<UiSellView>().TempScroll);
        };

        // Off events are ignored, because the other toggle's on event sets the state. The selected
        // label gets colour (245,217,0) and the other gets (255,158,91).
        TogCommon.DelOnTog = (isOn) =>
        {
            if (isOn)
            {
                isCommon.Value = true;
                isRare.Value = false;
                
                UIKit.GetPanel<UiSellView>().TxtCommon.faceColor = new Color32(245, 217, 0, 255);
                UIKit.GetPanel<UiSellView>().TxtRare.faceColor = new Color32(255, 158, 91, 255);
            }
        };
        TogRare.DelOnTog = (isOn) =>
        {
            if (isOn)
            {
                isCommon.Value = false;
                isRare.Value = true;
                UIKit.GetPanel<UiSellView>().TxtCommon.faceColor = new Color32(255, 158, 91, 255);
                UIKit.GetPanel<UiSellView>().TxtRare.faceColor = new Color32(245, 217, 0, 255);
                // The rare list is requested again each time the rare tab is turned on.
                GetListRare();
            }
        };
    }
    
    /// <summary>
    /// 显示售卖记录
    /// </summary>
    public void ShowSellLog(SellDetail sellDetail)
    {
        mDetailList.SetListItem<ItemSellLog,VmItemSellDetail>(sellDetail.data.list);
    }

    /// <summary>
    /// 显示订单
    /// </summary>
    /// <param name="sellDetail"></param>
    public void UpdateSleeVm(Sell sellDetail)
    {
        mOderList.SetListItem<ItemSell,VmItemSell>(sellDetail.data.list);;
    }

    /// <summary>
    /// 出货界面刷新
    /// </summary>
    public async void UpdateVm()
    {
        // The response is stored on DataMng.mSell before the order list is rebuilt from it.
        DataMng.mSell = await WebUtil.ReqPost<Sell>("shop/sell_list", "");
        mOderList.SetListItem<ItemSell,VmItemSell>(DataMng.mSell.data.list);
    }
    
    async void GetListRare()
    {
        InfoSellSpecail data = await WebUtil.ReqPost<InfoSellSpecail>("staple/seller_order", "");
        // Only code 1 refills the list. Any other code leaves mListRare with its previous items.
        if (data.code==1)
        {
            mListRare.SetListItem<ItemSnackSpecail,VmItemRare>(data.data);
        }
    }
    
   
}
}
