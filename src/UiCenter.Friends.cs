using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 好友 (进贡, 我的好友, 搜索, 日志, 排行, 渠道) 与钻石 (任务, 明细)
/// </summary>
public partial class UiCenter
{
    /// <summary>
    /// 好友页签: 先打开面板, 再取首页信息 (其中再取气泡)
    /// </summary>
    public async void ShowFriendShip()
    {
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
        NewScroll(ui.ScrollPrefabs, ui.tempScrolls, ui.RootTran, vm, type);
        vm.UpdateVm();
        // 与 FriendDataMgr 同样的层级对应: 待激活是全部层级里未提现的
        var tiny = new ParamTiny { level = type == 3 ? 0 : type, is_withdraw = isWithdraw, page = 1, pagesize = vm.size };
        var info = await WebUtil.Instance.RequestPost<FriendMyInvite>(WebUtil.FriendMyInviteRank, tiny.ToJson());
        if (info.success)
        {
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
        vm.page1 = 1;
        if (ui.TempPrefab)
        {
            Object.Destroy(ui.TempPrefab);
        }
        ui.TempPrefab = Object.Instantiate(ui.ScrollPrefab, ui.RootTran);
        ui.TempPrefab.SetActive(true);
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
            UIKit.OpenPanel<UiFriendShipRank>(UILevel.Common).transform.SetAsLastSibling();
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
        var tiny = new ParamTiny { page = 1, pagesize = 50 };
        var info = await WebUtil.Instance.RequestPost<DiamondDetail>(WebUtil.DiamondDetailParams, tiny.ToJson());
        if (info.success)
        {
            DataMng.mDiamondDetail = info;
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
        int i = type - 1;
        if (i < 0 || i >= prefabs.Count)
        {
            return;
        }
        while (temps.Count < prefabs.Count)
        {
            temps.Add(null);
        }
        if (temps[i])
        {
            Object.Destroy(temps[i]);
        }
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
        temps[i] = Object.Instantiate(prefabs[i], root);
    }
}
