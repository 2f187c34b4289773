using UnityEngine;
using UnityEngine.UI;
using QFramework;
using ToolsDT;
using Random = UnityEngine.Random;
using System;
using DG.Tweening;
using TMPro;
namespace QFramework.Example
{
	// Generate Id:00543d7d-f46a-4db0-a07a-c6e5d1065b7b
	public class UiProsperousAddSuccedTipData : UIPanelData
	{
	}
}
