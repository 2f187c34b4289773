/*
 * Empty panel data type for a level panel; it carries no fields.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
	public class UiMyLevelData : UIPanelData
	{
	}
}
