using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:d9218cde-9d9b-4c7a-8689-e704c0b545f5
	public class UiProsperousLoseTipData : UIPanelData
	{
	}
}
