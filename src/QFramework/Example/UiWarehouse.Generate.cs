using QFramework;

namespace QFramework.Example
{
    // Generate Id:0dd96d6a-b35a-4f7b-ba3a-d18783bdf0ad
	public class UiWarehouseData : UIPanelData
	{
	}

}
