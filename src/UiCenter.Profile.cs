using QFramework;
using QFramework.Example;

/// <summary>
/// 界面中心: 我的 (个人信息, 等级, 钱包, 设置, 邀请, 签到)
/// </summary>
public partial class UiCenter
{
    /// <summary>
    /// 我的页签: 拉取用户信息后打开
    /// </summary>
    public async void ShowMyView()
    {
        var info = await WebUtil.Instance.RequestPost<InfoUser>(WebUtil.UserGetInfo);
        if (info.success)
        {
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
        if (btn != null)
        {
            btn.SetEnable();
        }
        if (info.success)
        {
            DataMng.mInfoGetMoney = info;
            Navigation.Push<UiMyWallet>();
            VmCenter.GetVm<VmMyWallet>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 提现后刷新钱包
    /// </summary>
    public async void ReqMyWallet()
    {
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
        VmCenter.GetVm<VmMyBind>().UpdateInit();
    }

    /// <summary>
    /// 绑定邀请人
    /// </summary>
    public async void ReqBindUser(string code, VmBtn btn)
    {
        var vm = VmCenter.GetVm<VmMyBind>();
        vm.UpdateWaitCancel();
        var info = await WebUtil.Instance.RequestPost<InfoBindUser>(WebUtil.BindInviteCode, ExternMethod.GetJsonArgs("invite_code=" + code));
        btn.SetEnable();
        if (info.success)
        {
            vm.UpdateSucCancel();
            MonoSingleton<ModelUser>.Instance.InviteInfo = info.data.invite_info;
            ShowToast(info.msg);
            BlackBg.Pop();
        }
        else
        {
            vm.UpdateInit();
        }
    }

    /// <summary>
    /// 设置页签, 同 ShowMySetting
    /// </summary>
    public void ShowSetting()
    {
        ShowMySetting();
    }

    /// <summary>
    /// 设置: 拉取用户信息后打开
    /// </summary>
    public async void ShowMySetting()
    {
        var info = await WebUtil.Instance.RequestPost<InfoUser>(WebUtil.UserGetInfo);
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
            VmCenter.GetVm<VmMyInvitecode>().UpDateVm(info);
            UIKit.OpenPanel<UiMyInvitecode>();
        }
    }

    /// <summary>
    /// 我的邀请人 (用户信息里的邀请人)
    /// </summary>
    public async void ShowMyInviter()
    {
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
            await ReqSignin();
        }
    }
}
