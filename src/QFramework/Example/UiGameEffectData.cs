/*
 * Empty data type held as the effect panel's UI data.
 */
namespace QFramework.Example
{
	public class UiGameEffectData : UIPanelData
	{
	}
}
