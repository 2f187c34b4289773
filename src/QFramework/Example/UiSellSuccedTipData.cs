/*
 * Declares an empty UIPanelData subclass with no fields, for a sale-success tip panel.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSellSuccedTipData : UIPanelData
	{
	}
}
