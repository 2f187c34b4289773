using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 界面中心: 商店, 仓库, 原料合成/上架/分解, 烹饪, 出售, 抽小吃
/// </summary>
public partial class UiCenter
{
    #region 商店

    /// <summary>
    /// 小吃商店 (不显示原料时)
    /// </summary>
    public async void ShowShop()
    {
        if (await GetShopData())
        {
            VmCenter.GetVm<VmDemoShopView>().UpdateVm(DataMng.DataShop);
        }
    }

    /// <summary>
    /// 带原料页的商店
    /// </summary>
    public async void ShowShopExtern()
    {
        if (await GetShopData())
        {
            VmCenter.GetVm<VmShopExternView>().UpdateVm(DataMng.DataShop);
        }
    }

    /// <summary>
    /// 商品列表, 需要刷新时才请求
    /// </summary>
    async System.Threading.Tasks.Task<bool> GetShopData()
    {
        if (DataMng.DataShop.NeedUpdate)
        {
            var info = await WebUtil.Instance.RequestPost<Shop>(WebUtil.ShopParams, "");
            if (!info.success)
            {
                return false;
            }
            info.NeedUpdate = false;
            DataMng.DataShop = info;
        }
        return true;
    }

    /// <summary>
    /// 原料页: 种类和等级, 默认选中第一个, 再取对应的原料列表
    /// </summary>
    public async void ShowStapleView()
    {
        var info = await WebUtil.Instance.RequestPost<InfoStapleKlList>(WebUtil.ShopStapleKind, "");
        if (!info.success || info.data.type_list.Count == 0 || info.data.level_list.Count == 0)
        {
            return;
        }
        DataMng.mShopStapleKlList = info;
        var vm = VmCenter.GetVm<VmShopExternView>();
        vm.UpdateKindLvListVm(info);
        DataMng.StapleStrType = info.data.type_list[0].type;
        DataMng.StapleStrLevel = info.data.level_list[0].level;
        for (int i = 0; i < info.data.type_list.Count; i++)
        {
            (vm.mKindList.Value[i] as VmItemStapleKind).TogKind.Interactable.Value = i == 0;
        }
        vm.InitLvTog();
        GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);
    }

    /// <summary>
    /// 某种类某等级的在售原料
    /// </summary>
    public async void GetStapleData(string type, int level)
    {
        var info = await WebUtil.Instance.RequestPost<InfoShopStapleList>(WebUtil.ShopStapleList,
            ExternMethod.GetJsonArgs($"type={type}&level={level}"));
        if (!info.success)
        {
            return;
        }
        // 购买时按 CurStapleKey 找当前列表
        DataMng.CurStapleKey = type + level;
        DataMng.DicInfoShopStapleList[DataMng.CurStapleKey] = info;
        var vm = VmCenter.GetVm<VmShopExternView>();
        vm.UpdateStapleListVm(info);
        vm.ShowNoData.Value = info.data.list.Count == 0;
    }

    #endregion

    #region 仓库

    /// <summary>
    /// 仓库: true 打开小吃页, false 打开原料页
    /// </summary>
    public void ShowWarehouse(bool isCommon)
    {
        BlackBg.Push<UiWarehouse>();
        var vm = VmCenter.GetVm<VmWarehouse>();
        // 先都关掉再开一个, 开的那个的回调去取数据
        vm.TogCommon.IsOn.Value = false;
        vm.TogRare.IsOn.Value = false;
        (isCommon ? vm.TogCommon : vm.TogRare).IsOn.Value = true;
    }

    /// <summary>
    /// 仓库小吃
    /// </summary>
    public async void GetWarehouseData()
    {
        var info = await WebUtil.Instance.RequestPost<Werehouse>(WebUtil.WarehouseNew, "");
        if (info.success)
        {
            DataMng.mWerehouse = info;
            VmCenter.GetVm<VmWarehouse>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 仓库原料
    /// </summary>
    public async void ShowUserStaple()
    {
        var info = await WebUtil.Instance.RequestPost<Staplehouse>(WebUtil.UserStaple, "");
        if (info.success)
        {
            DataMng.mStaplehouse = info;
            UpdateStapleList();
        }
    }

    /// <summary>
    /// 按 DataMng.mStaplehouse 刷新原料行
    /// </summary>
    void UpdateStapleList()
    {
        var vm = VmCenter.GetVm<VmWarehouse>();
        vm.mStapleList.SetListItem<ItemStaple, VmItemStaple>(DataMng.mStaplehouse.data.list);
        vm.UpdateStaple(DataMng.mStaplehouse);
    }

    #endregion

    #region 原料合成, 上架, 小吃分解

    public void ShowCompose(ItemStaple item)
    {
        BlackBg.Push<UiCompStaple>();
        VmCenter.GetVm<VmCompStaple>().UpdateVmComp(item);
    }

    /// <summary>
    /// 合成: code 1 成功, code 2 失败并损失 loss_num 个原料; index 为原料在 mStaplehouse 中的下标
    /// </summary>
    public async void ComposeStaple(ItemStaple item, int index)
    {
        var tip = VmCenter.GetVm<VmCompStapleTip>();
        BlackBg.Push<UiCompStapleTip>();
        tip.UpdateWaitTip();
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.ComposeStaple,
            ExternMethod.GetJsonArgs($"staple_id={item.staple_id}"));
        var staple = DataMng.mStaplehouse.data.list[index];
        if (info.success)
        {
            staple.staple_num -= item.need_num;
            tip.UpdateSuccTip(item);
        }
        else if (info.code == 2)
        {
            staple.staple_num -= item.loss_num;
            tip.UpdateCompFail(item);
        }
        else
        {
            BlackBg.Pop();
            return;
        }
        UpdateStapleList();
    }

    public void ShowTradeWin(ItemStaple item)
    {
        BlackBg.Push<UiCompTrade>();
        var vm = VmCenter.GetVm<VmCompTrade>();
        vm.UpdateTrade(item);
        vm.BtnReactive();
    }

    /// <summary>
    /// 上架一个原料, index 为所选价格的下标
    /// </summary>
    public async void CompTrade(ItemStaple item, int index, IBtn btn)
    {
        var tip = VmCenter.GetVm<VmCompTradeTip>();
        BlackBg.Push<UiCompTradeTip>();
        tip.UpdateWaitTip(item);
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.StapleTrade,
            ExternMethod.GetJsonArgs($"staple_id={item.staple_id}&price={item.price_select[index]}"));
        btn.SetEnable(true);
        if (!info.success)
        {
            BlackBg.Pop();
            return;
        }
        // 上架的那个离开仓库
        item.staple_num--;
        tip.UpdateSuccTip(item);
        UpdateStapleList();
    }

    public void ShowDecompose(ItemWerehouse item)
    {
        BlackBg.Push<UiCompose>();
        VmCenter.GetVm<VmCompose>().UpdateVmDecomp(item);
    }

    /// <summary>
    /// 分解一个小吃, index 为小吃在 mWerehouse 中的下标
    /// </summary>
    public async void DecomposeFood(ItemWerehouse item, int index)
    {
        var tip = VmCenter.GetVm<VmCompTip>();
        BlackBg.Push<UiCompTip>();
        tip.UpdateWaitTip();
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.DecomposeFood,
            ExternMethod.GetJsonArgs($"foods_id={item.foods_id}"));
        if (!info.success)
        {
            BlackBg.Pop();
            return;
        }
        DataMng.mWerehouse.data.list[index].foods_num--;
        tip.UpdateSuccTip(item);
        VmCenter.GetVm<VmWarehouse>().UpdateVm(DataMng.mWerehouse);
    }

    #endregion

    #region 烹饪

    /// <summary>
    /// 稀有小吃烹饪列表
    /// </summary>
    public async void ShowRareFood()
    {
        if (await GetRareFood())
        {
            BlackBg.Push<UiCookList>();
        }
    }

    async System.Threading.Tasks.Task<bool> GetRareFood()
    {
        var info = await WebUtil.Instance.RequestPost<InfoRareFood>(WebUtil.RareFoodList, "");
        if (info.success)
        {
            DataMng.mRareFood = info;
            VmCenter.GetVm<VmCookList>().UpdateVm(info);
        }
        return info.success;
    }

    public void ShowRareFoodWin(ItemRareFood item)
    {
        // 先打开面板, UpdateVm 要读面板的行
        BlackBg.Push<UiCookWin>();
        VmCenter.GetVm<VmCookWin>().UpdateVm(item);
    }

    /// <summary>
    /// 烹饪一份稀有小吃
    /// </summary>
    public async void CookRareFood(ItemRareFood item, int index)
    {
        var tip = VmCenter.GetVm<VmCookTip>();
        BlackBg.Push<UiCookTip>();
        tip.UpdateWaitVm();
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.RareFoodCook,
            ExternMethod.GetJsonArgs($"id={item.id}"));
        if (!info.success)
        {
            BlackBg.Pop();
            tip.ResetBtnAndTxt();
            return;
        }
        tip.UpdateSucVm(item);
        // 原料已用掉, 刷新列表
        await GetRareFood();
    }

    #endregion

    #region 出售

    public void ShowSellView()
    {
        BlackBg.Push<UiSellView>();
        var vm = VmCenter.GetVm<VmSellView>();
        vm.isShowOder.Value = true;
        vm.isShowDetail.Value = false;
        vm.UpdateVm();
    }

    /// <summary>
    /// 出售记录: 复制一份记录列表, 它的数据层从第一页开始请求
    /// </summary>
    public void ShowSellLog()
    {
        VmCenter.GetVm<VmSellView>().InitPageValue();
        var panel = UIKit.GetPanel<UiSellView>();
        if (panel.TempScroll != null)
        {
            Object.DestroyImmediate(panel.TempScroll);
        }
        panel.TempScroll = Object.Instantiate(panel.DetailScroll, panel.DetailScroll.transform.parent);
        panel.TempScroll.SetActive(true);
    }

    #endregion

    /// <summary>
    /// 抽小吃 (繁荣度每满100一次)
    /// </summary>
    public void ShowSnackDrak()
    {
        VmCenter.GetVm<VmSnackDraw>().ShowUi();
    }
}
