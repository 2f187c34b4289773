using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public partial class UiAnnounceData : UIPanelData
	{
	}
	public partial class UiAnnounce : UIPanel
	{
	}
}
