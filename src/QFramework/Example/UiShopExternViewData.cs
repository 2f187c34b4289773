/*
 * Empty UIPanelData subclass that UiShopExternView uses as its panel data.
 */
using QFramework.Example;

namespace QFramework.Example
{
    public class UiShopExternViewData : UIPanelData
    {
    }
}
