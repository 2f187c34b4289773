/*
 * Declares an empty panel data type that adds nothing to UIPanelData.
 */
using TMPro;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{	
	public class UiCompTradeData : UIPanelData
	{
	}
}
