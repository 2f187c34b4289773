/*
 * Declares an empty UIPanelData subclass with no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using GameFramework;
using GameFramework.Event;

namespace QFramework.Example
{
	public class UiMySettingData : UIPanelData
	{
	}
}
