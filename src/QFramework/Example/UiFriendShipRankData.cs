/*
 * Empty data type held as the ranking panel's UI data.
 */
namespace QFramework.Example
{
	public class UiFriendShipRankData : UIPanelData
	{
	}
}
