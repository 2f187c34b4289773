/*
 * View-model that exposes the log text as a VmString; OnBtnClear empties it.
 */
using QFramework;

using UnityEngine;
using UnityEngine.UI;

public class VmLog : VmBase
{
    #region 初始化数据

    public VmString TxtLog = new VmString();
    public void OnBtnClear()
    {
        TxtLog.Value = "";
    }
   

    #endregion
}
