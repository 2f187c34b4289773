using System;
using System.Collections.Generic;
using QFramework;
using QFramework.Example;

public partial class UiCenter
{
    /// <summary>
    /// 转盘券用完: 看视频领取转盘券的提示
    /// </summary>
    public void ShowLuckWheelTip(LuckWheelData data)
    {
        BlackBg.Push<UiLuckyWheelTip>();
        // 看一次视频得到的券数与观看次数以首页的转盘规则为准
        var lottery = DataMng.Instance.HomeIndex.data.lottery;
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
        data.mExlporeLvMax = explore.max_num;
        data.mListItemCard.Clear();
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
        vm.mList.SetListItem<ItemExlpore, VmItemExporeCard>(list);
        // 复活时移走的卡片不再出现
        for (int i = 0; i < list.Count; i++)
        {
            ((VmItemExporeCard)vm.mList.Value[i]).GoCard.Value = list[i].IsShow;
        }
        if (isShowBtn)
        {
            vm.UpdateVm();
            vm.BtnGetReward.SetEnable(true);
        }
    }

    /// <summary>
    /// 探险踩雷后看广告复活: 上报后移走炸弹卡片
    /// </summary>
    public async void GetExlporeWatch(IBtn btn, string id, Action<int> suc, int index)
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
        var args = $"coin={data.mExlporeCoin}&diamond={data.mExlporeDiamond}&prosperity={data.mExlporeProsperity}";
        var info = await WebUtil.Instance.RequestPost<ExlporeGetArard>(WebUtil.ExploreReward, args.GetJsonArgs());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.mExlporeGetArard = info;
            data.FJewel = info.data.diamond;
            data.AddCoin(data.GetCoinRate(info.data.add_coin));
            data.AddProsperity(info.data.add_prosperity);
        }
    }
}
