/*
 * Empty UIPanelData subclass with no fields of its own.
 */
using CL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiCookTipData : UIPanelData
	{
		
	}
}
