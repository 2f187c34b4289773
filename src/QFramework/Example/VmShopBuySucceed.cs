/*
 * Holds the purchase-result texts, icon name and button handlers for UiShopBuySucceed.
 * ShopBuySucceed pushes the dark background and fills the values. Either button hides the panel,
 * makes itself interactable again and pops the background, so each Push here is matched by the Pop
 * of whichever button closes the panel.
 */
using Loxodon.Framework.Observables;
using QFramework.Example;

namespace QFramework.Example
{
    public class VmShopBuySucceed : VmBase
    {
        public VmBtn BtnOk = new VmBtn();
        public VmBtn BtnClose = new VmBtn();

        public VmString TxtBuyName = new VmString();
        public VmString TxtBuyTip = new VmString();
        public VmString IconBuy = new VmString();

        public VmShopBuySucceed()
        {
            BtnOk.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiShopBuySucceed>();
                BtnOk.Interactable.Value = true;
                BlackBg.Pop();
            };

            BtnClose.DelOnBtn = () =>
            {

                UIKit.HidePanel<UiShopBuySucceed>();
                BtnClose.Interactable.Value = true;
                BlackBg.Pop();
            };
        }

        public void ShopBuySucceed(ModeItemShop item)
        {
            BlackBg.Push<UiShopBuySucceed>();
            TxtBuyName.Value = item.name==null?"":item.name;
            // Concatenating a null name adds nothing, so the tip still shows its fixed prefix.
            TxtBuyTip.Value = "恭喜您已购买了1份" + item.name + "";
            IconBuy.Value = item.name ==null?"":item.name;
        }
    }
}
