using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
namespace QFramework.Example
{
	public partial class UiBoothAddData : UIPanelData
	{
	}
	public partial class UiBoothAdd : UIPanel
    {
	}

}
