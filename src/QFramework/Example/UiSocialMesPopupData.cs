/*
 * Empty panel data type for a social-info popup; holds no fields.
 */
using QFramework;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSocialMesPopupData : UIPanelData
	{
	}
}
