/*
 * Backs UiDiamondDetail. The back button hides that panel and then re-enables itself, and UpdateVm
 * fills mList from diamondDetail.data.list as VmItemDiamondDetail rows.
 */
namespace QFramework.Example
{
    public class VmDiamondDetail : VmBase
    {
        public VmBtn BtnBack = new VmBtn();
        public VmList mList = new VmList();

        public VmDiamondDetail()
        {
            BtnBack.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiDiamondDetail>();
                BtnBack.SetEnable(true);
            };
        }

        public void UpdateVm(DiamondDetail diamondDetail)
        {
            mList.SetListItem<ItemDiamondDetail, VmItemDiamondDetail>(diamondDetail.data.list);
        }
    }
}
