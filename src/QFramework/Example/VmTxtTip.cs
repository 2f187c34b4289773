/*
 * Backs the text tip dialog: its observable fields feed the UiTxtTip bindings. InitTxtTip pushes
 * that panel through BlackBg and fills in the text and the close-button visibility. Both buttons
 * pop BlackBg, and only the confirm button then runs the stored callback.
 */
using Loxodon.Framework.Binding.Proxy;
using UnityEngine;

namespace QFramework.Example
{
public class VmTxtTip : VmBase
{
    public VmString TxtTitle=new VmString();
    public VmString TxtContent=new VmString();
    public VmString TxtBtnConfirm=new VmString();
    public VmBtn BtnClose=new VmBtn();
    public VmBtn BtnDone=new VmBtn();
    
    public VmBool ShowClose=new VmBool(true);
    /// <summary>
    /// Set by every InitTxtTip, so a tip without a callback does not run an earlier tip's one.
    /// </summary>
    CallBack DoneCallback;
    public VmTxtTip()
    {
        BtnClose.DelOnBtn = () =>
        {
            BlackBg.Pop();
        };
        BtnDone.DelOnBtn = () =>
        {
          
            BlackBg.Pop();
            if (DoneCallback!=null)
            {
                DoneCallback();
            }
        };
    }

    public void UpdateVm(string content = "", string title = "提示", CallBack callBack = null)
    {
        
    }
    /// <summary>
    /// Every call overwrites all five values, so nothing carries over from a previous tip.
    /// </summary>
    public void InitTxtTip(string content = "", string title = "提示", CallBack callBack = null, bool showClose = true,string txtConfirm="确认")
    {
        BlackBg.Push<UiTxtTip>();
        TxtContent.Value = content;
        TxtTitle.Value = title;
        DoneCallback = callBack;
        ShowClose.Value = showClose;
        TxtBtnConfirm.Value = txtConfirm;
    }
}
}
