/*
 * Data class for a panel, deriving from UIPanelData and adding no fields of its own.
 */
using Loxodon.Framework.Binding; // 绑定
using System.Linq.Expressions; // 绑定
using System; // 绑定
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding.Builder;
using viva;
using DG.Tweening;
using Transform = UnityEngine.Transform;
namespace QFramework.Example
{
	public  class UiMillionaireData : UIPanelData
	{
		
	}
}
