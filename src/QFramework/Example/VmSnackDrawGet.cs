/*
 * Fills and handles the result popup that follows a draw. ShowSnackDrawGet pushes the popup, then
 * sets the icon, the texts and the get-button action from the FoodInfo. For non-cash results it
 * reads VmSnackDraw's TxtTitle to tell a snack draw from a staple draw.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

namespace QFramework.Example
{
public class VmSnackDrawGet : VmBase
{
    public VmBtn   BtnGet         = new VmBtn();
    public VmBtn   BtnClose         = new VmBtn();
    public VmBool  ShowBtnClose         = new VmBool();
    public VmString Icon            = new VmString();
    public VmString TxtGetType      = new VmString();
    public VmString TxtBtn          = new VmString();
    public VmSnackDrawGet()
    {
        BtnClose.DelOnBtn = () =>
        {
            BlackBg.Pop();
        };
    }

    public void ShowSnackDrawGet(FoodInfo foodInfo)
    {
        
        BlackBg.Push<UiSnackDrawGet>(UILevel.PopUI,null,UILevel.PopUI);
        Icon.Value = foodInfo.thumb;
        // Cash results show paper_money with a withdraw label; other results show num and name in
        // the text.
        if (foodInfo.is_paper)
        {
            TxtGetType.Value = $"{foodInfo.paper_money}元现金";
            TxtBtn.Value = "去提现";
        }
        else
        {
            TxtGetType.Value = $"恭喜获得{foodInfo.num}份{foodInfo.name}";
            // The mode is detected by exact string equality with the snack title that SetDrawSnack
            // assigns; any other title, including the staple one, counts as staple.
            if (VmCenter.GetVm<VmSnackDraw>().TxtTitle.Value == "抽取小吃")
            {
                TxtBtn.Value = "去售卖";
            }
            else
            {
                TxtBtn.Value = "去合成";
            }
        }
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;

        // Close appears only above 150 Prosperity: 151 shows it, 150 does not. Nothing here sets
        // ShowBtnClose back to false, so an earlier true value remains.
        if (DataMng.mUserData.Prosperity > 150)
        {
            ShowBtnClose.Value = true;
        }

        // The get action follows the same three cases as the texts: cash uses PopNoEffect and
        // refreshes money, snack results open the sell view, and staple results open the
        // warehouse.
        if (foodInfo.is_paper)
        {
            BtnGet.DelOnBtn = () =>
            {
                BtnGet.SetEnable();
                BlackBg.PopNoEffect();
                UiCenter.Instance.AsyncMyMoney();
            };
        }
        else
        {
            if (VmCenter.GetVm<VmSnackDraw>().TxtTitle.Value == "抽取小吃")
            {
                
                BtnGet.DelOnBtn = () =>
                {
                    BtnGet.SetEnable();
                    BlackBg.Pop();
                    UiCenter.Instance.ShowSellView();
                };
            }
            else
            {

                BtnGet.DelOnBtn = () =>
                {
                    BtnGet.SetEnable();
                    BlackBg.Pop();
                    UiCenter.Instance.ShowWarehouse(false);
                };
            }
        }
    }
}
}
