/*
 * Empty panel-data type for the toast, adding no fields to UIPanelData.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using QFramework;
using UnityEngine.Events;

namespace QFramework.Example
{
	public class UiToastData : UIPanelData
	{
	}
}
