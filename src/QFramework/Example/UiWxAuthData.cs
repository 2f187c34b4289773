/*
 * The data type for UiWxAuth; it adds no members to UIPanelData.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
public class UiWxAuthData : UIPanelData
{
	
}
}
