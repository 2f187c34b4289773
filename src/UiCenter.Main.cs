using QFramework;
using QFramework.Example;

/// <summary>
/// 主界面: 离线收益, 免费金币, 繁荣任务与规则, 排行榜, 摊位升星
/// </summary>
public partial class UiCenter
{
    /// <summary>
    /// 离线收益: 有离线收益时弹出 UiOnLineBack
    /// </summary>
    public async void ShowOffline()
    {
        var info = await WebUtil.Instance.RequestPost<Offline>(WebUtil.OfflineUpdate);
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
            UIKit.GetPanel<UiProsperousRule>().TxtContent.text = info.data;
        }
    }

    /// <summary>
    /// 排行榜: 列表由界面上的 RankDataMgr 请求 index/rank
    /// </summary>
    public void ShowRank()
    {
        VmCenter.GetVm<VmRankView>().InitPageValue();
        BlackBg.Push<UiRankView>();
    }

    /// <summary>
    /// 摊位升到星级等级: 服务器确认后扣金币, 等级加一, 弹出升星界面 (星级加成在 ShowBoothUpStar 中计算)
    /// </summary>
    public async void ReqBoothUpStar(DataBooth data, VmBtn btn)
    {
        var tiny = new ParamTiny() { booth_id = data.id, level = data.level + 1 };
        var info = await WebUtil.Instance.RequestPost<InfoBoothUpgrade>(WebUtil.BoothUpStar, tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.TooCoin = info.data.too_coin;
            DataMng.Instance.AddCoin(-data.level_fee);
            data.level++;
            VmCenter.GetVm<VmBoothUpStar>().ShowBoothUpStar(data);
            MonoSingleton<ShopMng>.Instance.mShops[data.type].UpdateStand(data);
        }
    }
}
