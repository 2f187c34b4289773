/*
 * Declares an empty panel data type for the friendship panel.
 */
namespace QFramework.Example
{
	public class UiFriendshipData : UIPanelData
	{
	}
}
