/*
 * Empty data type held as the friendship log panel's UI data.
 */
namespace QFramework.Example
{
	public class UiFriendShipLogData : UIPanelData
	{
	}
}
