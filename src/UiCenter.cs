/*
 * Opens game panels and fetches their data from the server through WebUtil.Instance.RequestPost.
 * Each successful reply is stored on DataMng or ModelUser and pushed into the matching view model
 * from VmCenter. Failed replies mostly leave cached state untouched. Methods that await a request
 * with a button re-enable it once the reply arrives, whether or not it succeeded. Panels are
 * opened through UIKit and stacked with BlackBg or Navigation, and several tip flows push a
 * waiting panel first and pop it again on failure. Paged lists are rebuilt by destroying the
 * previous scroll copy and instantiating a fresh one with its page counter reset to 1.
 */
using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 界面中心: 打开各界面 (经由各 vm 的 ShowUi/UpdateVm), 请求界面需要的数据 (WebUtil 中的接口) 交给 vm 或 DataMng
/// </summary>
public class UiCenter : Singleton<UiCenter>
{
    /// <summary>
    /// Private, so code outside the class cannot create extra instances; reach the single one
    /// through Ins.
    /// </summary>
    private UiCenter()
    {
    }

    /// <summary>
    /// Shorthand for the Singleton base's Instance.
    /// </summary>
    public static UiCenter Ins
    {
        get { return Instance; }
    }

    /// <summary>
    /// 飘字提示
    /// </summary>
    public void ShowToast(string msg)
    {
        // The message is written to the shared toast view model first, then the toast panel opens
        // on the top UI level.
        VmCenter.GetVm<VmToast>().TxtTips.Value = msg;
        UIKit.OpenPanel<UiToast>(UILevel.Top);
    }

    /// <summary>
    /// 登录后上报同盾风控黑盒
    /// </summary>
    public async void ReqTDFKInfo()
    {
        // Triggers the Android-side SDK call, then reads whatever token DataMng holds in
        // TDFKBLACKBOX; the upload's reply is awaited but never checked.
        MonoSingleton<BridgeAndroid>.Instance.ReqTDFKSDK();
        var tiny = new ParamTiny() { tdtoken = DataMng.Instance.TDFKBLACKBOX };
        await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.TDYKBlackBox, tiny.ToJson());
    }

    // 主界面: 离线收益, 免费金币, 繁荣任务与规则, 排行榜, 摊位升星

    /// <summary>
    /// 离线收益: 有离线收益时弹出 UiOnLineBack
    /// </summary>
    public async void ShowOffline()
    {
        var info = await WebUtil.Instance.RequestPost<Offline>(WebUtil.OfflineUpdate);
        // Nothing opens unless the request succeeded and the server flags the user as having been
        // offline.
        if (info.success && info.data.is_offline)
        {
            VmCenter.GetVm<VmOnLineBack>().ShowOnLineBack(info.data);
        }
    }

    /// <summary>
    /// 看完广告领取离线收益 (金币由 UiLuckyWheelGetReward 飞入)
    /// </summary>
    public async void OfflineGet(string id, VmBtn btn)
    {
        var tiny = new ParamTiny() { ads_id = id };
        var info = await WebUtil.Instance.RequestPost<InfoTiny>(WebUtil.OfflineUpdateGet, tiny.ToJson());
        // Re-enabled whether or not the claim succeeded; only a success hands the reply to
        // DataMng.CheckForAds.
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// 看完广告领取免费金币, 记下下一次的金币数和间隔
    /// </summary>
    public async void ReqGetCoin(VmBtn btn, string id)
    {
        var tiny = new ParamTiny() { ads_id = id };
        var info = await WebUtil.Instance.RequestPost<HomeGetCoin>(WebUtil.ReviceCoinGet, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            // Keeps the whole reply, and copies the next coin amount and wait interval into the
            // cached home data, so later reads of HomeIndex see the next offer without refetching.
            DataMng.mHomeGetCoin = info;
            DataMng.Instance.HomeIndex.data.coin_data.add_coin = info.data.add_coin;
            DataMng.Instance.HomeIndex.data.coin_data.coin_space_time = info.data.space_time;
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// 每日繁荣任务列表
    /// </summary>
    public async void ShowProsperousAdd()
    {
        var info = await WebUtil.Instance.RequestPost<Prosperous>(WebUtil.GetProsperousParams);
        if (info.success)
        {
            // Stored before the panel is pushed and filled; on failure nothing opens.
            DataMng.mProsperous = info;
            BlackBg.Push<UiProsperousAdd>();
            VmCenter.GetVm<VmProsperousAdd>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 繁荣任务看完广告后上报领取 (繁荣度由 UiProsperousAddSuccedTip 飞入)
    /// </summary>
    public async void ProsperousAddSuccedTip(VmBtn btn, ItemProsperous item, string id)
    {
        // Sends both the task id and the ad id, so the report is tied to that one task.
        var tiny = new ParamTiny() { task_id = item.id, ads_id = id };
        var info = await WebUtil.Instance.RequestPost<ProsperousWatch>(WebUtil.GetProsperousWatchParams, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.mProsperousWatch = info;
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// 繁荣度规则的文字 (UiProsperousRule 的 TxtContent 没有绑定, 这里直接写入)
    /// </summary>
    public async void ReqProsperousRule()
    {
        var info = await WebUtil.Instance.RequestPost<ProsperousRule>(WebUtil.ProsperousRule);
        if (info.success)
        {
            DataMng.Instance.mProsperousRule = info;
            // Precondition: the rule panel must already be open, because GetPanel's result is used
            // without a null check.
            UIKit.GetPanel<UiProsperousRule>().TxtContent.text = info.data;
        }
    }

    /// <summary>
    /// 排行榜: 列表由界面上的 RankDataMgr 请求 index/rank
    /// </summary>
    public void ShowRank()
    {
        // Resets the view model's paging values before the panel is pushed.
        VmCenter.GetVm<VmRankView>().InitPageValue();
        BlackBg.Push<UiRankView>();
    }

    /// <summary>
    /// 摊位升到星级等级: 服务器确认后扣金币, 等级加一, 弹出升星界面 (星级加成在 ShowBoothUpStar 中计算)
    /// </summary>
    public async void ReqBoothUpStar(DataBooth data, VmBtn btn)
    {
        // Asks for level + 1 without changing data yet: a level 3 booth asks for 4, and data.level
        // becomes 4 only after a success.
        var tiny = new ParamTiny() { booth_id = data.id, level = data.level + 1 };
        var info = await WebUtil.Instance.RequestPost<InfoBoothUpgrade>(WebUtil.BoothUpStar, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            // The server's too_coin replaces the local figure, and then the upgrade fee is
            // subtracted locally.
            DataMng.Instance.TooCoin = info.data.too_coin;
            DataMng.Instance.AddCoin(-data.level_fee);
            // Raised before the star panel and the stand are redrawn, so both show the new level.
            data.level++;
            VmCenter.GetVm<VmBoothUpStar>().ShowBoothUpStar(data);
            MonoSingleton<ShopMng>.Instance.mShops[data.type].UpdateStand(data);
        }
    }

    // 界面中心: 商店, 仓库, 原料合成/上架/分解, 烹饪, 出售, 抽小吃

    #region 商店

    /// <summary>
    /// 小吃商店 (不显示原料时)
    /// </summary>
    public async void ShowShop()
    {
        // Both shop views share GetShopData and differ only in which view model is filled.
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
        // Reuses the cached DataMng.DataShop unless it is marked NeedUpdate; a failed request
        // keeps the old cache and returns false, so no view is updated.
        if (DataMng.DataShop.NeedUpdate)
        {
            var info = await WebUtil.Instance.RequestPost<Shop>(WebUtil.ShopParams, "");
            if (!info.success)
            {
                return false;
            }
            // Clears the flag on the new reply, so later opens reuse it until something marks it
            // stale again.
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
        // Empty type or level lists stop here, since the defaults below read element 0 of both.
        if (!info.success || info.data.type_list.Count == 0 || info.data.level_list.Count == 0)
        {
            return;
        }
        DataMng.mShopStapleKlList = info;
        var vm = VmCenter.GetVm<VmShopExternView>();
        vm.UpdateKindLvListVm(info);
        DataMng.StapleStrType = info.data.type_list[0].type;
        DataMng.StapleStrLevel = info.data.level_list[0].level;
        // Only the first kind's toggle is set interactable and every other one is not; mKindList
        // must hold at least type_list.Count items.
        for (int i = 0; i < info.data.type_list.Count; i++)
        {
            (vm.mKindList.Value[i] as VmItemStapleKind).TogKind.Interactable.Value = i == 0;
        }
        vm.InitLvTog();
        // Loads the staple list for the default first type and first level.
        GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);
    }

    /// <summary>
    /// 某种类某等级的在售原料
    /// </summary>
    public async void GetStapleData(string type, int level)
    {
        // Type and level go in as a key=value string that GetJsonArgs turns into the request body.
        var info = await WebUtil.Instance.RequestPost<InfoShopStapleList>(WebUtil.ShopStapleList,
            ExternMethod.GetJsonArgs($"type={type}&level={level}"));
        if (!info.success)
        {
            return;
        }
        // 购买时按 CurStapleKey 找当前列表
        DataMng.CurStapleKey = type + level;
        // Caches the reply under the concatenated key, so type "x" with level 2 is stored as "x2";
        // a later fetch of the same pair overwrites it.
        DataMng.DicInfoShopStapleList[DataMng.CurStapleKey] = info;
        var vm = VmCenter.GetVm<VmShopExternView>();
        vm.UpdateStapleListVm(info);
        // Shows the empty-state hint when the returned list has no rows.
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
        // If TogCommon was already on, the false-then-true sequence still produces a fresh change
        // to true, so its bound handler runs again on every open.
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
            // Cached on DataMng because DecomposeFood later changes entries of this list by index.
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
            // Cached on DataMng because ComposeStaple changes entries by index and
            // UpdateStapleList redraws from it.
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
        // Rebuilds one row view model per cached staple, then hands the whole reply to the vm for
        // its remaining fields.
        vm.mStapleList.SetListItem<ItemStaple, VmItemStaple>(DataMng.mStaplehouse.data.list);
        vm.UpdateStaple(DataMng.mStaplehouse);
    }

    #endregion

    #region 原料合成, 上架, 小吃分解

    public void ShowCompose(ItemStaple item)
    {
        BlackBg.Push<UiCompStaple>();
        // The panel is pushed first, and then the chosen staple is loaded into its vm.
        VmCenter.GetVm<VmCompStaple>().UpdateVmComp(item);
    }

    /// <summary>
    /// 合成: code 1 成功, code 2 失败并损失 loss_num 个原料; index 为原料在 mStaplehouse 中的下标
    /// </summary>
    public async void ComposeStaple(ItemStaple item, int index)
    {
        var tip = VmCenter.GetVm<VmCompStapleTip>();
        BlackBg.Push<UiCompStapleTip>();
        // The tip panel shows a waiting state while the request runs.
        tip.UpdateWaitTip();
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.ComposeStaple,
            ExternMethod.GetJsonArgs($"staple_id={item.staple_id}"));
        // Reads the cached entry at index, so the warehouse list must keep the order it had when
        // the caller took index.
        var staple = DataMng.mStaplehouse.data.list[index];
        if (info.success)
        {
            // A success costs need_num and code 2 costs loss_num. With 10 held, need_num 5 and
            // loss_num 2, a success leaves 5 and a failure leaves 8.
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
            // Any other failure closes the tip and leaves counts and rows unchanged.
            BlackBg.Pop();
            return;
        }
        // Redraws rows from the changed cache without a refetch.
        UpdateStapleList();
    }

    public void ShowTradeWin(ItemStaple item)
    {
        BlackBg.Push<UiCompTrade>();
        var vm = VmCenter.GetVm<VmCompTrade>();
        vm.UpdateTrade(item);
        // The trade vm is refilled and its button reactivated each time the window opens.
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
        // Re-enabled as soon as the reply arrives, before success is checked.
        btn.SetEnable(true);
        if (!info.success)
        {
            BlackBg.Pop();
            return;
        }
        // 上架的那个离开仓库
        item.staple_num--;
        tip.UpdateSuccTip(item);
        // The decrement is on item itself while the redraw reads mStaplehouse, so the row shows
        // the change only when item is that list's entry.
        UpdateStapleList();
    }

    public void ShowDecompose(ItemWerehouse item)
    {
        BlackBg.Push<UiCompose>();
        // Pushes the decompose panel and loads the chosen snack into its vm.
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
        // Decrements the cached entry at index rather than item, then refills the warehouse vm
        // from the cache.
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
            // Pushed only after a successful fetch; GetRareFood has already filled the vm.
            BlackBg.Push<UiCookList>();
        }
    }

    /// <summary>
    /// Shared by opening the list and by refreshing it after cooking. It caches the reply and fills
    /// VmCookList only on success, and it returns the success flag.
    /// </summary>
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
        // UpdateVm must run after Push, since it reads the open panel.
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
            // On failure the tip closes and its button and text are reset for a retry.
            BlackBg.Pop();
            tip.ResetBtnAndTxt();
            return;
        }
        // On success the tip shows the cooked item, and the list is then refetched; a failed
        // refetch is ignored here.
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
        // Always opens on the order view, with orders shown and the detail log hidden.
        vm.isShowOder.Value = true;
        vm.isShowDetail.Value = false;
        vm.UpdateVm();
    }

    /// <summary>
    /// 出售记录: 复制一份记录列表, 它的数据层从第一页开始请求
    /// </summary>
    public void ShowSellLog()
    {
        // Paging is reset first so that the new log copy starts from page 1.
        VmCenter.GetVm<VmSellView>().InitPageValue();
        var panel = UIKit.GetPanel<UiSellView>();
        if (panel.TempScroll != null)
        {
            // DestroyImmediate removes the old copy in this frame, so the old and new logs never
            // coexist under the same parent.
            Object.DestroyImmediate(panel.TempScroll);
        }
        // DetailScroll stays as the hidden template; only its activated clone shows records.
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

    /// <summary>
    /// 转盘券用完: 看视频领取转盘券的提示
    /// </summary>
    public void ShowLuckWheelTip(LuckWheelData data)
    {
        BlackBg.Push<UiLuckyWheelTip>();
        // 看一次视频得到的券数与观看次数以首页的转盘规则为准
        var lottery = DataMng.Instance.HomeIndex.data.lottery;
        // The rich-text color tag highlights the coupon count, and \n puts the remaining watch
        // count on a second line.
        VmCenter.GetVm<VmLuckyWheelTip>().TxtTip.Value =
            $"观看视频可获得<color=#FF3B5B>{lottery.watch_videos_lottery_number}</color>张转盘券\n今日还可观看{DataMng.mUserData.NumLotteryAdd}次";
    }

    /// <summary>
    /// 土豪: 看完广告领取奖励, 奖励按土豪角色的奖池随机
    /// </summary>
    public static async void GetFuHao(string id, VmBtn btn)
    {
        var tiny = new ParamTiny { ads_id = id };
        var info = await WebUtil.Instance.RequestPost<InfoTiny>(WebUtil.ReprotGetRich, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
            var reward = DataMng.Instance.HomeIndex.GetNpcReward(2);
            VmCenter.GetVm<VmMillionaireGet>().ShowMillionaireGet(reward.num, reward.type);
        }
    }

    /// <summary>
    /// 快递员: 打开三个快递的界面
    /// </summary>
    public void ShowEMSView()
    {
        VmCenter.GetVm<VmEMSView>().ShowEMSView();
        BlackBg.Push<UiEMSView>();
    }

    /// <summary>
    /// 拆开第 index 个快递: 第一次拆免费, 看完广告后再拆其余的
    /// </summary>
    public async void GetEMSData(int index, IBtn btn, bool isFirst = false, CallBack callBack = null)
    {
        var tiny = new ParamTiny { role_id = DataMng.NPC.id };
        // isFirst picks the first-open endpoint and otherwise uses the one for later opens; both
        // send the current NPC's role id.
        var info = await WebUtil.Instance.RequestPost<EMS>(isFirst ? WebUtil.EMSParams : WebUtil.MoreEMSParams, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            var vm = VmCenter.GetVm<VmEMSView>();
            // 拆开的快递不再显示, 位置上显示奖励
            switch (index)
            {
                case 1:
                    vm.ShowBtnOne.Value = false;
                    break;
                case 2:
                    vm.ShowBtnTwo.Value = false;
                    break;
                case 3:
                    vm.ShowBtnThree.Value = false;
                    break;
            }
            vm.UpdateVm(info, index);
            // callBack runs only on success, after the vm has been updated.
            if (callBack != null)
            {
                callBack();
            }
        }
    }

    /// <summary>
    /// 学者: 答题
    /// </summary>
    public void ShowQuestion()
    {
        VmCenter.GetVm<VmQuestionView>().ShowQuestionView();
    }

    /// <summary>
    /// 探险: 打开当前关的翻牌界面, 每关的卡片数与首页探险配置一致, 全部背面朝上
    /// </summary>
    public void ShowExlporeDrawView()
    {
        var data = DataMng.Instance;
        var explore = data.HomeIndex.data.explore_data;
        // Caches the max level and clears the previous round's cards before rebuilding them.
        data.mExlporeLvMax = explore.max_num;
        data.mListItemCard.Clear();
        // mExlporeLvCur is 1-based: level 1 reads explore.list[0], and one face-down card is made
        // per entry of that level's list.
        for (int i = 0; i < explore.list[data.mExlporeLvCur - 1].list.Count; i++)
        {
            data.mListItemCard.Add(new ItemExlpore { index = i });
        }
        // 先填卡片再打开, 打开时界面记下各卡片的位置
        ShowExlporeDrawMain(data.mListItemCard);
        UIKit.OpenPanel<UiExlporeDrawView>();
    }

    /// <summary>
    /// 刷新翻牌界面的卡片; isShowBtn 为 false 时只刷新卡片 (翻牌动画中)
    /// </summary>
    public void ShowExlporeDrawMain(List<ItemExlpore> list, bool isShowBtn = true)
    {
        var vm = VmCenter.GetVm<VmExlporeDrawView>();
        // Rebuilds the card vms from list, then hides every card whose IsShow is false, so a card
        // removed on revive stays hidden on each later redraw.
        vm.mList.SetListItem<ItemExlpore, VmItemExporeCard>(list);
        // 复活时移走的卡片不再出现
        for (int i = 0; i < list.Count; i++)
        {
            ((VmItemExporeCard)vm.mList.Value[i]).GoCard.Value = list[i].IsShow;
        }
        // With isShowBtn true, the rest of the vm is refreshed and the reward button is re-enabled
        // as well.
        if (isShowBtn)
        {
            vm.UpdateVm();
            vm.BtnGetReward.SetEnable(true);
        }
    }

    /// <summary>
    /// 探险踩雷后看广告复活: 上报后移走炸弹卡片
    /// </summary>
    public async void GetExlporeWatch(IBtn btn, string id, System.Action<int> suc, int index)
    {
        var tiny = new ParamTiny { ads_id = id };
        var info = await WebUtil.Instance.RequestPost<InfoTiny>(WebUtil.ExploreRelieve, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
            // suc 已由调用方在广告结束时执行, 这里只记下卡片已移走
            DataMng.Instance.mListItemCard[index].IsShow = false;
            ShowExlporeDrawMain(DataMng.Instance.mListItemCard);
        }
    }

    /// <summary>
    /// 探险结束领取: 上报本次所得, 钻石以服务器为准, 金币和繁荣度按服务器给的数加上
    /// </summary>
    public async void GetExlporeRewardData(IBtn btn)
    {
        var data = DataMng.Instance;
        // Sends the locally tallied coin, diamond and prosperity for this run.
        var args = $"coin={data.mExlporeCoin}&diamond={data.mExlporeDiamond}&prosperity={data.mExlporeProsperity}";
        var info = await WebUtil.Instance.RequestPost<ExlporeGetArard>(WebUtil.ExploreReward, args.GetJsonArgs());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.mExlporeGetArard = info;
            // Diamonds are overwritten with the server total, coin passes through GetCoinRate
            // before being added, and prosperity is added as given.
            data.FJewel = info.data.diamond;
            data.AddCoin(data.GetCoinRate(info.data.add_coin));
            data.AddProsperity(info.data.add_prosperity);
        }
    }

    // 界面中心: 我的 (个人信息, 等级, 钱包, 设置, 邀请, 签到)

    /// <summary>
    /// 我的页签: 拉取用户信息后打开
    /// </summary>
    public async void ShowMyView()
    {
        var info = await WebUtil.Instance.RequestPost<InfoUser>(WebUtil.UserGetInfo);
        if (info.success)
        {
            // The cache and vm are filled only on success, but the panel opens either way and then
            // shows whatever the vm already holds.
            SetUserInfo(info);
            VmCenter.GetVm<VmMyView>().UpdateVm(info);
        }
        UIKit.OpenPanel<UiMyView>();
    }

    /// <summary>
    /// 用户信息存到 DataMng 和 ModelUser
    /// </summary>
    void SetUserInfo(InfoUser info)
    {
        DataMng.mInfoUser = info;
        // Keeps both holders in step, so DataMng and ModelUser see the same reply.
        MonoSingleton<ModelUser>.Instance.UpdateUserInfo(info);
    }

    /// <summary>
    /// 等级奖励, 列表由界面上的列表组件自己拉取
    /// </summary>
    public void ShowMyLevel()
    {
        UIKit.OpenPanel<UiMyLevel>();
    }

    /// <summary>
    /// 我的钱包: 拉取提现信息后打开
    /// </summary>
    public async void AsyncMyMoney(IBtn btn = null)
    {
        var info = await WebUtil.Instance.RequestPost<InfoGetMyMoney>(WebUtil.GetMyMoney);
        // btn is optional; when it is given, it is re-enabled before success is checked.
        if (btn != null)
        {
            btn.SetEnable();
        }
        if (info.success)
        {
            DataMng.mInfoGetMoney = info;
            // Pushed through Navigation, and the vm is filled right after.
            Navigation.Push<UiMyWallet>();
            VmCenter.GetVm<VmMyWallet>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 提现后刷新钱包
    /// </summary>
    public async void ReqMyWallet()
    {
        // Same request as AsyncMyMoney, but it only refreshes the vm, for when the wallet is
        // already open.
        var info = await WebUtil.Instance.RequestPost<InfoGetMyMoney>(WebUtil.GetMyMoney);
        if (info.success)
        {
            DataMng.mInfoGetMoney = info;
            VmCenter.GetVm<VmMyWallet>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 明细 (type 见 WealthType), 列表由界面上的列表组件按 type 拉取
    /// </summary>
    public void ShowLog(VmBtn btn, int type)
    {
        // Set before OpenPanel, so the value is in place when the panel starts.
        VmCenter.GetVm<VmDetails>().type = type;
        UIKit.OpenPanel<UiBalanceDetail>();
        btn.SetEnable();
    }

    /// <summary>
    /// 填写邀请码
    /// </summary>
    public void ShowBindUser()
    {
        BlackBg.Push<UiMyBind>();
        // Resets the bind form to its initial state each time it opens.
        VmCenter.GetVm<VmMyBind>().UpdateInit();
    }

    /// <summary>
    /// 绑定邀请人
    /// </summary>
    public async void ReqBindUser(string code, VmBtn btn)
    {
        var vm = VmCenter.GetVm<VmMyBind>();
        // The vm shows a waiting state until the reply arrives.
        vm.UpdateWaitCancel();
        var info = await WebUtil.Instance.RequestPost<InfoBindUser>(WebUtil.BindInviteCode, ExternMethod.GetJsonArgs("invite_code=" + code));
        btn.SetEnable();
        if (info.success)
        {
            vm.UpdateSucCancel();
            // Storing the invite info on ModelUser lets ShowMyInviter open without a request
            // afterwards.
            MonoSingleton<ModelUser>.Instance.InviteInfo = info.data.invite_info;
            ShowToast(info.msg);
            BlackBg.Pop();
        }
        else
        {
            // On failure the form returns to its initial state so another code can be entered.
            vm.UpdateInit();
        }
    }

    /// <summary>
    /// 设置: 拉取用户信息后打开
    /// </summary>
    public async void ShowMySetting()
    {
        var info = await WebUtil.Instance.RequestPost<InfoUser>(WebUtil.UserGetInfo);
        // Unlike ShowMyView, nothing opens when the fetch fails.
        if (!info.success)
        {
            return;
        }
        SetUserInfo(info);
        Navigation.Push<UiMySetting>();
        VmCenter.GetVm<VmMySetting>().UpdateVm();
    }

    /// <summary>
    /// 有新版本
    /// </summary>
    public void ShowVersionUpdate()
    {
        VmCenter.GetVm<VmMustUpdate>().ShowUi();
    }

    /// <summary>
    /// 邀请好友海报: 打开后拉取背景图
    /// </summary>
    public async void ShowInviteFriend(IBtn btn)
    {
        // The poster panel opens before the request, so it shows without a background until the
        // reply fills the vm.
        UIKit.OpenPanel<UiMyInviteFriend>();
        var info = await WebUtil.Instance.RequestPost<InfoSelectBackground>(WebUtil.uploadbackground);
        btn.SetEnable();
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.mInfoSelectBackground = info;
            VmCenter.GetVm<VmMyInviteFriends>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 我的邀请码
    /// </summary>
    public async void ShowMyInviteCode()
    {
        var info = await WebUtil.Instance.RequestPost<MyInviteCode>(WebUtil.MyInviteCodeParams);
        if (info.success)
        {
            // The vm is filled before the panel opens, and only on success.
            VmCenter.GetVm<VmMyInvitecode>().UpDateVm(info);
            UIKit.OpenPanel<UiMyInvitecode>();
        }
    }

    /// <summary>
    /// 我的邀请人 (用户信息里的邀请人)
    /// </summary>
    public async void ShowMyInviter()
    {
        // Fetches user info only while ModelUser has no invite info; otherwise it opens straight
        // from the cache.
        if (MonoSingleton<ModelUser>.Instance.InviteInfo == null)
        {
            var info = await WebUtil.Instance.RequestPost<InfoUser>(WebUtil.UserGetInfo);
            if (!info.success)
            {
                return;
            }
            SetUserInfo(info);
        }
        BlackBg.Push<UiInviterInfo>();
        VmCenter.GetVm<VmInviterInfo>().UpdateVm(MonoSingleton<ModelUser>.Instance.InviteInfo);
    }

    /// <summary>
    /// 亲友页的邀请人
    /// </summary>
    public void ShowMyInviteInfo()
    {
        // Reads the friend-home data cached by ShowFriendShip, so that fetch must have succeeded
        // first; the star variant below has the same need.
        VmCenter.GetVm<VmInviterInfo>().ShowInviterInfo(DataMng.mFriendShip.data, 1);
    }

    /// <summary>
    /// 亲友页的星级邀请人
    /// </summary>
    public void ShowStarInviteInfo()
    {
        VmCenter.GetVm<VmInviterInfo>().ShowInviterInfo(DataMng.mFriendShip.data, 2);
    }

    /// <summary>
    /// 签到: 拉取签到信息后打开
    /// </summary>
    public async void ShowSingin()
    {
        // The sign-in panel is pushed only after ReqSignin has succeeded and filled the vm.
        if (await ReqSignin())
        {
            Navigation.Push<UiMySignin>();
        }
    }

    /// <summary>
    /// 签到信息存到 DataMng 并更新签到 vm
    /// </summary>
    async System.Threading.Tasks.Task<bool> ReqSignin()
    {
        var info = await WebUtil.Instance.RequestPost<InfoSignIn>(WebUtil.SigninIndex);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.mInfoSignin = info;
            VmCenter.GetVm<VmMySignin>().UpdateVm(info);
        }
        return info.success;
    }

    /// <summary>
    /// 领取签到奖励, 成功后刷新签到
    /// </summary>
    public async void ReqSigninRec(int id, VmBtn btn)
    {
        var tiny = new ParamTiny() { id = id };
        var info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.SigninReq, tiny.ToJson());
        btn.SetEnable();
        if (info.success)
        {
            ShowToast(info.msg);
            // Reloads sign-in data after a successful claim, so the claimed entry is redrawn from
            // the new reply.
            await ReqSignin();
        }
    }

    // 好友 (进贡, 我的好友, 搜索, 日志, 排行, 渠道) 与钻石 (任务, 明细)

    /// <summary>
    /// 好友页签: 先打开面板, 再取首页信息 (其中再取气泡)
    /// </summary>
    public async void ShowFriendShip()
    {
        // The panel opens before the request, so it appears at once and is filled when the reply
        // arrives.
        UIKit.OpenPanel<UiFriendship>(UILevel.Common);
        var info = await WebUtil.Instance.RequestPost<FriendShip>(WebUtil.FriendShipInit, "");
        if (info.success)
        {
            // UpdateList 读 DataMng.mFriendShip 的 show_onekey_num, 先存
            DataMng.mFriendShip = info;
            VmCenter.GetVm<VmFriendship>().UpdateFriendShip(info);
        }
    }

    /// <summary>
    /// 好友进贡的气泡
    /// </summary>
    public async void ShowBubble()
    {
        var info = await WebUtil.Instance.RequestPost<Bubble>(WebUtil.BubbleParams, "");
        if (info.success)
        {
            // Cached because the single and one-click receive methods edit this list and redraw
            // from it.
            DataMng.mBubble = info;
            VmCenter.GetVm<VmFriendship>().UpdateList(info);
        }
    }

    /// <summary>
    /// 收取一个气泡: 收益加上, 气泡去掉
    /// </summary>
    public async void GetTributeReceive(IBtn btn, int id)
    {
        var tiny = new ParamTiny { id = id };
        var info = await WebUtil.Instance.RequestPost<TributeReceive>(WebUtil.TributeReceiveParams, tiny.ToJson());
        btn.SetEnable();
        if (info.success)
        {
            DataMng.mTributeReceive = info;
            var vm = VmCenter.GetVm<VmFriendship>();
            vm.Updateearningstotal(info);
            // Drops every cached bubble with this id, then redraws from the cache without a
            // refetch.
            DataMng.mBubble.data.tribute.RemoveAll(item => item.id == id);
            vm.UpdateList(DataMng.mBubble);
        }
    }

    /// <summary>
    /// 一键收取: 收益加上, 气泡清空
    /// </summary>
    public async void GetAllTributeReceive(IBtn btn)
    {
        var info = await WebUtil.Instance.RequestPost<TributeReceive>(WebUtil.AllTributeReceiveParams, "");
        btn.SetEnable();
        if (info.success)
        {
            DataMng.mTributeReceive = info;
            var vm = VmCenter.GetVm<VmFriendship>();
            vm.Updateearningstotal(info);
            // Clears all cached bubbles locally instead of refetching them.
            DataMng.mBubble.data.tribute.Clear();
            vm.UpdateList(DataMng.mBubble);
        }
    }

    /// <summary>
    /// 我的好友: 打开到第 type 层 (1 一级, 2 二级, 3 待激活), 重建该层列表, 取第一页更新各层人数
    /// </summary>
    public async void ShowFriendMyInvite(int type, int isWithdraw)
    {
        // 调用方随后就 GetPanel 切页签, 面板先打开
        var ui = UIKit.OpenPanel<UiFriendMyInvite>(UILevel.Common);
        var vm = VmCenter.GetVm<VmFriendMyInvite>();
        vm.type.Value = type;
        // Replaces only the list for this type and resets its page counter to 1.
        NewScroll(ui.ScrollPrefabs, ui.tempScrolls, ui.RootTran, vm, type);
        vm.UpdateVm();
        // 与 FriendDataMgr 同样的层级对应: 待激活是全部层级里未提现的
        var tiny = new ParamTiny { level = type == 3 ? 0 : type, is_withdraw = isWithdraw, page = 1, pagesize = vm.size };
        var info = await WebUtil.Instance.RequestPost<FriendMyInvite>(WebUtil.FriendMyInviteRank, tiny.ToJson());
        if (info.success)
        {
            // Each type caches its reply in its own DataMng field; any other type caches nothing
            // but still updates the counts.
            switch (type)
            {
                case 1:
                    DataMng.mFriendMyInvite1 = info;
                    break;
                case 2:
                    DataMng.mFriendMyInvite2 = info;
                    break;
                case 3:
                    DataMng.mFriendMyInvite3 = info;
                    break;
            }
            vm.UpdateFriCount(info);
        }
    }

    /// <summary>
    /// 搜索好友: 重建搜索列表, 它的 FriSearchDataMgr 按 IsLocal 用本地筛选结果或向服务器搜索
    /// </summary>
    public void ReqSearchFriend()
    {
        var ui = UIKit.GetPanel<UiFriendSearch>();
        var vm = VmCenter.GetVm<VmFriendSearch>();
        // Resets paging, then swaps the old search list copy for a fresh one under RootTran.
        vm.page1 = 1;
        if (ui.TempPrefab)
        {
            Object.Destroy(ui.TempPrefab);
        }
        ui.TempPrefab = Object.Instantiate(ui.ScrollPrefab, ui.RootTran);
        ui.TempPrefab.SetActive(true);
        // The search button is re-enabled right away, not after results arrive.
        vm.BtnSearch.SetEnable();
    }

    /// <summary>
    /// 进贡日志: 1 按日期, 2 按好友, 3 某一天的好友明细 (日期在 VmFriendShipLog.TxtTip)
    /// </summary>
    public void ShowFriTributeLog(int type)
    {
        var ui = UIKit.OpenPanel<UiFriendShipLog>(UILevel.Common);
        // 打开时页签的绑定可能已切过页, 以这次要看的为准
        var vm = VmCenter.GetVm<VmFriendShipLog>();
        vm.type.Value = type;
        // Rebuilds only the list for this type, with its page counter reset to 1.
        NewScroll(ui.ScrollPrefabs, ui.tempScrolls, ui.RootTran, vm, type);
        vm.UpdateVm();
    }

    /// <summary>
    /// 进贡排行 (列表在面板里, 自己分页)
    /// </summary>
    public async void ShowFriendShipRank()
    {
        var vm = VmCenter.GetVm<VmFriendShipRank>();
        var tiny = new ParamTiny { page = 1, pagesize = vm.size };
        var info = await WebUtil.Instance.RequestPost<FriendTributeRank>(WebUtil.FriendShipRank, tiny.ToJson());
        if (info.success)
        {
            DataMng.mFriendTributeRank = info;
            // SetAsLastSibling draws the panel above its siblings under the same parent.
            UIKit.OpenPanel<UiFriendShipRank>(UILevel.Common).transform.SetAsLastSibling();
            // The reply's data goes to the vm only after the panel is open.
            vm.UpdateVm(info.data);
        }
    }

    /// <summary>
    /// 渠道详情: 收益与阶段进度
    /// </summary>
    public static async void ShowChannelDetail()
    {
        var info = await WebUtil.Instance.RequestPost<InfoChannelDetail>(WebUtil.ChannelDetail, "");
        if (info.success)
        {
            // Cached on DataMng, and then the panel is pushed through Navigation and filled.
            DataMng.mInfoChannelDetail = info;
            Navigation.Push<UiChannelDetail>();
            VmCenter.GetVm<VmChannelDetail>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 渠道说明: 好友首页给的 intro
    /// </summary>
    public static void ShowChannelTip()
    {
        // Shows TxtChannelTps as it currently stands on the friendship vm, titled as the channel
        // notes.
        VmCenter.GetVm<VmTxtTip>().InitTxtTip(VmCenter.GetVm<VmFriendship>().TxtChannelTps.Value, "渠道说明");
    }

    /// <summary>
    /// 钻石页签: 先打开面板, 再取任务列表
    /// </summary>
    public async void ShowGetDiamond()
    {
        UIKit.OpenPanel<UiDiamondsGet>(UILevel.Common);
        var info = await WebUtil.Instance.RequestPost<Diamond>(WebUtil.GetDiamondParams, "");
        if (info.success)
        {
            // 看广告和领取按 id 改 DataMng.mDiamond 里的任务
            DataMng.mDiamond = info;
            VmCenter.GetVm<VmDiamondsGet>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 钻石明细 (只取第一页)
    /// </summary>
    public async void ShowDiamondDetail()
    {
        // Fixed at page 1 with 50 rows; further rows are never requested here.
        var tiny = new ParamTiny { page = 1, pagesize = 50 };
        var info = await WebUtil.Instance.RequestPost<DiamondDetail>(WebUtil.DiamondDetailParams, tiny.ToJson());
        if (info.success)
        {
            DataMng.mDiamondDetail = info;
            // Opens on the pop-up level and is moved above its siblings before the vm is filled.
            UIKit.OpenPanel<UiDiamondDetail>(UILevel.PopUI).transform.SetAsLastSibling();
            VmCenter.GetVm<VmDiamondDetail>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 重建第 type 个分页列表: ScrollPrefabs[type-1] 的副本放到 root 下, 该页从 1 开始,
    /// 列表上的 ScrollDataMgr 在 Start 里取第一页
    /// </summary>
    static void NewScroll(List<GameObject> prefabs, List<GameObject> temps, Transform root, VmPage vm, int type)
    {
        // type is 1-based, so type 2 uses prefabs[1]; an out-of-range type changes nothing.
        int i = type - 1;
        if (i < 0 || i >= prefabs.Count)
        {
            return;
        }
        // Pads temps with nulls to prefabs.Count so temps[i] can be read and set. With 3 prefabs
        // and an empty temps, it becomes [null, null, null].
        while (temps.Count < prefabs.Count)
        {
            temps.Add(null);
        }
        // Destroys the previous copy for this slot only; the other slots' lists are kept.
        if (temps[i])
        {
            Object.Destroy(temps[i]);
        }
        // Only types 1 to 3 have page counters; with more prefabs, a higher type gets a new copy
        // without a reset.
        switch (type)
        {
            case 1:
                vm.page1 = 1;
                break;
            case 2:
                vm.page2 = 1;
                break;
            case 3:
                vm.page3 = 1;
                break;
        }
        // The new copy is parented under root and remembered in temps[i] for the next rebuild.
        temps[i] = Object.Instantiate(prefabs[i], root);
    }
}
