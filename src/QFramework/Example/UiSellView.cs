/*
 * Declares empty UiSellView panel data and a partial panel class.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSellViewData : UIPanelData
	{
	}

	public partial class UiSellView : UIPanel
	{
	}
}
