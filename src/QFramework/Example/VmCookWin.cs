/*
 * Feeds the cooking window. UpdateVm copies one ItemRareFood into the bound fields and rebuilds
 * the ingredient list. It then changes FoodId from the food's id into its position in
 * DataMng.mRareFood.data. The cook button either pops BlackBg and passes the food and that
 * position to UiCenter.CookRareFood, or shows a toast.
 */
namespace QFramework.Example
{
    public class VmCookWin : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtPrice = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnCook = new VmBtn();

        public VmList mList = new VmList();
        public VmInt FoodId = new VmInt(0);

        private ItemRareFood mItem;
        public VmCookWin()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            BtnCook.DelOnBtn = () =>
            {
                // Cooking goes ahead only when is_make equals 1; any other value shows the toast,
                // and BtnCook is made interactable again in both cases.
                if (mItem.is_make == 1)
                {
                    BlackBg.Pop();
                    UiCenter.Instance.CookRareFood(mItem, FoodId.Value);
                }
                else
                    UiCenter.Instance.ShowToast("烹饪所需原料不足");
                BtnCook.Interactable.Value = true;
            };
        }

        public void UpdateVm(ItemRareFood item)
        {
            mItem = item;
            Icon.Value = item.thumb;
            TxtName.Value = item.title;
            FoodId.Value = item.id;
            if (item.is_seller == 1)
                TxtPrice.Value = "<color=#205B97>售价:</color><color=#F54640>" + item.price + "元</color>";
            else
                TxtPrice.Value = item.desc;

            mList.SetListItem<ItemStapleNeed, VmItemStapleNeed>(item.staple_array);
            var panel = UIKit.GetPanel<UiCookWin>();
            // Walks the panel's rows from the end and turns off the plus mark on the last active
            // one. The same index is applied to mList.Value, so the two lists are assumed to share
            // order.
            for (int i = panel.mList.mListItem.Count - 1; i >= 0; i--)
            {
                if (panel.mList.mListItem[i].activeInHierarchy)
                {
                    (mList.Value[i] as VmItemStapleNeed).SetPlus(false);
                    break;
                }
            }

            for (int i = mList.Value.Count - 1; i >= 0; i--)
            {
                (mList.Value[i] as VmItemStapleNeed).SetGrey(true);
            }

            GetIndex();
        }

        public void GetIndex()
        {
            for (int i = 0; i < DataMng.mRareFood.data.Count; i++)
            {
                if (FoodId.Value == DataMng.mRareFood.data[i].id)
                {
                    // Example: id 7 found at index 2 makes FoodId 2; if nothing matches, FoodId
                    // keeps the id.
                    FoodId.Value = i;
                    break;
                }
            }
        }
    }
}
