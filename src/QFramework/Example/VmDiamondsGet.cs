/*
 * Backs UiDiamondsGet; UpdateVm refills mList with VmItemDiamonds rows built from
 * DataMng.mDiamond.data.list.
 */
namespace QFramework.Example
{
    public class VmDiamondsGet : VmBase
    {
        public VmList mList = new VmList();
        public VmString TxtAllAchievement = new VmString();

        public void UpdateVm(Diamond diamond)
        {
            mList.SetListItem<ItemDiamond, VmItemDiamonds>(DataMng.mDiamond.data.list);
        }
    }
}
