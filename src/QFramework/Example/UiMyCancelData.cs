/*
 * Declares UiMyCancelData, an empty UIPanelData subclass with no fields of its own.
 */
using UnityEngine; using System; using QF; using QF.GraphDesigner; using QFramework; using cfg;
using UnityEngine.UI;using Loxodon.Framework.Binding;using Loxodon.Framework.Binding.Builder;using Loxodon.Framework.Views;
namespace QFramework.Example
{
	public class UiMyCancelData : UIPanelData
	{
	}
}
