/*
 * View model for the buy dialog. ShopBuy and ShopBuyStaple each fill the dialog texts from an item
 * and store a callback that the Buy button runs. That callback hides the dialog, pops the
 * background, and compares the player's FJewel with the price: if the jewels are short it shows a
 * toast and re-enables the button, otherwise it sends the purchase request. Only one callback is
 * held, so the last of these calls decides what Buy does. Close hides the dialog, pops the
 * background and clears the texts.
 */
using UnityEngine;
using QFramework;
using QFramework.Example;

namespace QFramework.Example
{
/// <summary>
/// 购买面板
/// </summary>
public class VmShopBuy : VmBase
{
   public ModeItemShop itemShop;
   
   public ItemShopStaple itemStaple;

   private CallBack ShopBuyCallBack;
   public VmString TxtNeedNum=new VmString();
   
   public VmString TxtBuyTip = new VmString();
   public VmString TxtImgBuy = new VmString();
    public VmBtn BtnBuy = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmInt StapleIndex = new VmInt(0);
    
    public VmShopBuy()
    {
        // Buy does nothing until ShopBuy or ShopBuyStaple has set a callback.
        BtnBuy.DelOnBtn = () =>
        {
            if (ShopBuyCallBack!=null)
            {
                ShopBuyCallBack();
            }
        };
        BtnClose.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiShopBuy>();
            BlackBg.Pop();
            ResetTxt();
            BtnClose.Interactable.Value = true;
        };
    }

    public void ShopBuy(ModeItemShop item)
    {
        ResetTxt();
        itemShop = item;
        TxtImgBuy.Value = itemShop.thumb;
        TxtNeedNum.Value = item.name??"";
        // With a price of 30 this yields "花费：30钻石".
        TxtBuyTip.Value = string.Format("花费：{0}钻石", item.price);
        ShopBuyCallBack = null;
        // The closure reads the itemShop field when clicked. Example: FJewel 20 and price 30 shows
        // the toast, re-enables Buy and sends no request.
        ShopBuyCallBack=new CallBack((() =>
        {
            UIKit.HidePanel<UiShopBuy>();
            BlackBg.Pop();
            if (MonoSingleton<DataMng>.Instance.FJewel < itemShop.price)
            {
                BtnBuy.SetEnable(true);
                QFramework.Singleton<UiCenter>.Instance.ShowToast("钻石不足");
                return;
            }
            WebCenter.ReqShopBuy(BtnBuy,itemShop.goods_id);
        }));
    }
    
    public void ShopBuyStaple(ItemShopStaple item)
    {
        ResetTxt();
        itemStaple = item;
        TxtImgBuy.Value = itemStaple.thumb;
        // A staple_level of 3 and a staple_name of X yield "3级X".
        TxtNeedNum.Value = string.Format("{0}级{1}",item.staple_level,item.staple_name);
        TxtBuyTip.Value = string.Format("花费：{0}钻石", item.seller_price);
        // GetIndex runs after itemStaple is assigned, because it matches on that item's order_sn.
        GetIndex();
        ShopBuyCallBack = null;
        ShopBuyCallBack=new CallBack((() =>
        {
            UIKit.HidePanel<UiShopBuy>();
            BlackBg.Pop();
            if (MonoSingleton<DataMng>.Instance.FJewel < item.seller_price)
            {
                BtnBuy.SetEnable(true);
                QFramework.Singleton<UiCenter>.Instance.ShowToast("钻石不足");
                return;
            }
            // StapleIndex, found by GetIndex, is sent with the staple item.
            WebCenter.ReqShopBuyStaple(BtnBuy,item, StapleIndex.Value);
        }));
    }

    /// <summary>
    /// 清除文本
    /// </summary>
    public void ResetTxt()
    {
        TxtImgBuy.Value =  "";
        TxtNeedNum.Value =  "";
        TxtBuyTip.Value =  "";
        TxtBuyTip.Value = "";
    }


    public void GetIndex()
    {
        // Scans the list stored under CurStapleKey. If several entries share the order_sn the last
        // one wins, and with no match StapleIndex keeps its previous value.
        for (int i = 0; i < DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.Count; i++)
        {
            if (itemStaple.order_sn == DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list[i].order_sn)
            {
                StapleIndex.Value = i;
            }
        }
    }

}
}
