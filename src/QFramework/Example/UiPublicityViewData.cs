/*
 * Panel data type for UiPublicityView; it declares no members.
 */
using QFramework;

namespace QFramework.Example
{
	public class UiPublicityViewData : UIPanelData
	{
	}
}
