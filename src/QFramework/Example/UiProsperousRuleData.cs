/*
 * Panel data type for UiProsperousRule; it declares no members.
 */
using QFramework;

namespace QFramework.Example
{
	public class UiProsperousRuleData : UIPanelData
	{
	}
}
