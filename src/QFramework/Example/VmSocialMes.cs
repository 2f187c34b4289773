/*
 * Holds the WeChat and QQ values for the social info screen and checks and submits them on save.
 */
using QFramework;
using QFramework.Example;

namespace QFramework.Example
{
public class VmSocialMes : VmBase
{
    public VmString  TxtWeChatId=new VmString();
    public VmString  TxtQqId=new VmString();
    public VmBtn     BtnSave=new VmBtn();
    public VmSocialMes()
    {
        BtnSave.DelOnBtn = () =>
        {
            // Saving is refused only when both values are null or empty, so one filled field is
            // enough (for example, WeChat set and QQ empty). A refusal makes the button
            // interactable again so it can be pressed again.
            if ( TxtWeChatId.Value.IsNullOrEmpty()&&TxtQqId.Value.IsNullOrEmpty())
            {
                UiCenter.Instance.ShowToast("社交信息不能保存为空");
                BtnSave.Interactable.Value = true;
                return;
            }
            Navigation.Pop();
            WebCenter.Instance.AsyncSetSocialInfo(BtnSave,TxtWeChatId.Value,TxtQqId.Value);
        };
    }

    public void UpdateVm()
    {
        // Values are copied only from a user-info response with code 1; otherwise both fields are
        // cleared. Save is made interactable in either case.
        if (DataMng.mInfoUser.code==1)
        {
            TxtWeChatId.Value = DataMng.mInfoUser.data.wx_account.IsNotNullAndEmpty() ? DataMng.mInfoUser.data.wx_account:"";
            TxtQqId.Value = DataMng.mInfoUser.data.qq_account.IsNotNullAndEmpty() ? DataMng.mInfoUser.data.qq_account:"";
        }
        else
        {
            TxtWeChatId.Value = "";
            TxtQqId.Value ="";
        }
        BtnSave.Interactable.Value = true;
    }
}
}
