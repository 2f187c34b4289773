/*
 * Panel data type that adds nothing to what UIPanelData provides.
 */
namespace QFramework.Example
{
	public class UiDiamondsInviteData : UIPanelData
	{
	}
}
