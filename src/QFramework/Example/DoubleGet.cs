using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public partial class DoubleGetData : UIPanelData
	{
	}
	public partial class DoubleGet : UIPanel
	{
	}
}
