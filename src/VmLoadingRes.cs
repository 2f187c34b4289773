/*
 * View-model that holds only the loading progress bar value, as a bindable VmFloat.
 */
using QFramework;

using UnityEngine;
using UnityEngine.UI;

public class VmLoadingRes : VmBase
{
    #region 初始化数据

    //进度条
    public VmFloat mBarPrecent = new VmFloat();
    
    public VmLoadingRes()
    {
    }

    #endregion
}
