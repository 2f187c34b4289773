using QFramework;
using QFramework.Example;

/// <summary>
/// 界面中心: 打开各界面 (经由各 vm 的 ShowUi/UpdateVm), 请求界面需要的数据 (WebUtil 中的接口) 交给 vm 或 DataMng
/// </summary>
public partial class UiCenter : Singleton<UiCenter>
{
    private UiCenter()
    {
    }

    public static UiCenter Ins
    {
        get { return Instance; }
    }

    /// <summary>
    /// 飘字提示
    /// </summary>
    public void ShowToast(string msg)
    {
        VmCenter.GetVm<VmToast>().TxtTips.Value = msg;
        UIKit.OpenPanel<UiToast>(UILevel.Top);
    }

    /// <summary>
    /// 登录后上报同盾风控黑盒
    /// </summary>
    public async void ReqTDFKInfo()
    {
        MonoSingleton<BridgeAndroid>.Instance.ReqTDFKSDK();
        var tiny = new ParamTiny() { tdtoken = DataMng.Instance.TDFKBLACKBOX };
        await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.TDYKBlackBox, tiny.ToJson());
    }
}
