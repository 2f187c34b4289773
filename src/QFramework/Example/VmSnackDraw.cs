/*
 * Drives the draw popup in two modes, snack and staple, which share one set of bindable
 * properties. ShowUi opens the panel in snack mode. GetSnackDrakData and GetStaple ask the server
 * for a mode's list only while its cached data is flagged NeedUpdate, then fill the list and call
 * SetDrawSnack or SetDrawStaple. Those two methods swap the title, tips, switch text and both
 * button handlers, so each switch press flips to the other mode, and the title string doubles as
 * the mode flag that VmSnackDrawGet compares.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CL;
using QFramework.Example;
using UniRx;
using UnityEngine;

namespace QFramework.Example
{
public class VmSnackDraw : VmBase
{
    public VmBtn      BtnClose              = new VmBtn();
    public VmBtn      BtnCompound           = new VmBtn();
    public VmList     mList                = new VmList();
    public VmBool     ShowMask              = new VmBool(false);
    public VmString   BtnTxt                = new VmString();
    public VmString   TxtTitle              = new VmString();
    public VmString   TxtTips               = new VmString();
    public VmBtn      BtnSwitch             = new VmBtn();
    public VmBool     ShowBtnClose          = new VmBool();
    public VmSnackDraw()
    {
        BtnClose.DelOnBtn                     = () =>
        {
            BtnClose.SetEnable();
            BlackBg.Pop();
        };
    }
    /// <summary>
    /// Rebuilds mList from the response's data with one VmItemSnackDraw per entry; snack and staple
    /// responses share the SnackDraw type, so both use this method.
    /// </summary>
    public void UpdateVm(SnackDraw snackDraw)
    {
        mList.SetListItem<
            ItemSnackDraw,VmItemSnackDraw>(snackDraw.data);
    }

    public void SetResultID(FoodInfo foodInfo)
    {    
        BlackBg.Pop();   
        VmCenter.GetVm<VmSnackDrawGet>().ShowSnackDrawGet(foodInfo);
        VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
    }

    public void ShowUi()
    {
        // Users with Apple login never get the panel: the method returns before anything is pushed
        // or fetched.
        if (DataMng.mGlobalParams.data.is_apple_login)
        {
            return;
        }   
        BlackBg.Push<UiSnackDraw>(UILevel.PopUI,null,UILevel.PopUI);
        // GetSnackDrakData is async void and is not awaited, so the SetDrawSnack call below puts
        // the snack texts and handlers in place at once, and GetSnackDrakData applies them again
        // once its data is ready.
        GetSnackDrakData();
        SetDrawSnack();
        // The switch appears only when show_staple is below Prosperity: show_staple 100 with
        // Prosperity 150 shows it, and equal values hide it.
        BtnSwitch.active.Value = DataMng.Instance.HomeIndex.data.user_data.show_staple < DataMng.mUserData.Prosperity;
        ShowBtnClose.Value = DataMng.Instance.HomeIndex.data.possession.rand_num > 0;
    }

    public async void GetSnackDrakData()
    {
        // The response replaces the cache whatever its code, but only code 1 clears NeedUpdate and
        // runs MustInit.
        if (DataMng.Instance.MySnackDraw.NeedUpdate)
        {
            SnackDraw snackDraw = await WebUtil.ReqPost<SnackDraw>("shop/foods_lottery_v2", "");
            DataMng.Instance.MySnackDraw = snackDraw;
            if (DataMng.Instance.MySnackDraw.code == 1)
            {
                DataMng.Instance.MySnackDraw.NeedUpdate = false;
                DataMng.Instance.MySnackDraw.MustInit();
            }
        }
        BtnSwitch.SetEnable();
        UpdateVm(DataMng.Instance.MySnackDraw);
        SetDrawSnack();
    }
    
    /// <summary>
    /// Staple counterpart of GetSnackDrakData, with its own cache in mInfoDrawStaple and the same
    /// refresh rule; it leaves the panel in staple mode.
    /// </summary>
    public async void GetStaple()
    {
        if (DataMng.Instance.mInfoDrawStaple.NeedUpdate)
        {
            SnackDraw snackDraw = await WebUtil.ReqPost<SnackDraw>("staple/staple_lottery", "");
            DataMng.Instance.mInfoDrawStaple = snackDraw;
            if (DataMng.Instance.mInfoDrawStaple.code == 1)
            {
                DataMng.Instance.mInfoDrawStaple.NeedUpdate = false;
                DataMng.Instance.mInfoDrawStaple.MustInit();
            }
        }
        BtnSwitch.SetEnable();
        UpdateVm(DataMng.Instance.mInfoDrawStaple);
        SetDrawStaple();
    }



    /// <summary>
    /// In snack mode the switch loads staple data and the draw button requests a snack draw through
    /// WebCenter, passing BtnCompound along. VmSnackDrawGet compares TxtTitle against this exact
    /// title literal, so a change to the title here must be made there as well.
    /// </summary>
    void SetDrawSnack()
    {
        TxtTitle.Value     = "抽取小吃";
        TxtTips.Value = "繁荣度每达到100，可抽取一次小吃\n全五星摊位获得小吃数量+1";
        BtnTxt.Value       = "去抽原料";
        BtnSwitch.DelOnBtn = () =>
        {
            GetStaple();
        };
        BtnCompound.DelOnBtn = () =>
        {
            Debug.Log("抽奖");
            WebCenter.ReqSnackDraw(BtnCompound);
        };
    }
    /// <summary>
    /// Mirror of SetDrawSnack: the switch goes back to snack data and the draw button requests a
    /// staple draw.
    /// </summary>
    void SetDrawStaple()
    {
        TxtTitle.Value     = "抽取原料";
        TxtTips.Value = "繁荣度每达到100，可抽取一次原料\n全五星摊位或烹饪佛跳墙可增加奖励数量";
        BtnTxt.Value       = "去抽小吃";
        BtnSwitch.DelOnBtn = () =>
        {
            GetSnackDrakData();
        };
        BtnCompound.DelOnBtn = () =>
        {
            Debug.Log("抽奖");
            WebCenter.ReqStapleDraw(BtnCompound);
        };
    }
}
}
