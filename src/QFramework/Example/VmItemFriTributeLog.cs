/*
 * Empty view model for friend tribute log rows, adding nothing to VmBase.
 */
namespace QFramework.Example
{
	public class VmItemFriTributeLog: VmBase
	{
	}

}
