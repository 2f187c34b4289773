/*
 * ShowUi fills TxtTip from the global params' and_update_text and opens UiMustUpdate as a pop-up,
 * and BtnUpdate starts GameMng's download.
 */
using QFramework;
using QFramework.Example;

/// <summary>
/// 强制更新: 显示更新说明, 点击更新后下载新版本, 进度由安卓端回调
/// </summary>
public class VmMustUpdate : VmBase
{
    public VmString TxtTip = new VmString();
    public VmBtn BtnUpdate = new VmBtn();
    public VmFloat Progress = new VmFloat();

    public VmMustUpdate()
    {
        // 下载中按钮保持禁用
        BtnUpdate.DelOnBtn = () => { GameMng.Instance.DownloadNewVersion(); };
    }

    public void ShowUi()
    {
        TxtTip.Value = DataMng.mGlobalParams.data.and_update_text;
        UIKit.OpenPanel<UiMustUpdate>(UILevel.PopUI);
    }
}
