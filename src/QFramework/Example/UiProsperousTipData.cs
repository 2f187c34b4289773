using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:62bb1111-9ae5-48dc-a4f6-da39ef26ffcd
	public class UiProsperousTipData : UIPanelData
	{
	}
}
