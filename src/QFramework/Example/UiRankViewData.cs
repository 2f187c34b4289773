/*
 * Panel data type for the rank view; it adds no members to UIPanelData.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public  class UiRankViewData : UIPanelData
	{
	}
}
