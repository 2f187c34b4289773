/*
 * Panel data type that derives from UIPanelData and declares no members.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiQuestionGetData : UIPanelData
	{
	}
}
