/*
 * An empty panel data type for the first explanation panel, carrying no fields.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiExlporeViewExplainOneData : UIPanelData
	{
	}
}
