using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Interactivity;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiExlporeDrawViewData : UIPanelData
	{
	}
}
