using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;

namespace QFramework.Example
{
	public partial class UiApplyChannelData : UIPanelData
	{
	}

    /// <summary>
    /// UiApplyChannel 渠道申请
    /// </summary>
    public partial class UiApplyChannel : UIPanel
    {
	}
}
