/*
 * UpdateVm opens UiDemoShopView first, then fills mList, which is bound to that panel's scroll
 * view, from shop.data as VmItemShop rows.
 */
using Loxodon.Framework.ViewModels;
using Spine;

namespace QFramework.Example
{
    public class VmDemoShopView : VmBase
    {
        public VmList mList = new VmList();

        public void UpdateVm(Shop shop)
        {
            UIKit.OpenPanel<UiDemoShopView>();
            mList.SetListItem<ModeItemShop, VmItemShop>(shop.data);
        }
    }
}
