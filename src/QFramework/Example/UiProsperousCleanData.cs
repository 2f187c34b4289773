using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:ca2cd84d-54ce-4dc6-9dd9-96773b5c0e5a
	public class UiProsperousCleanData : UIPanelData
	{
	}
}
