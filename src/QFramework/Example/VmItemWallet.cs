/*
 * Holds one withdrawal amount option. SetItem copies the id, audit flag and amount from an
 * ItemOption and builds the display text. The toggle handler, set once in the constructor, updates
 * VmMyWallet's jewel-count text whenever that wallet's jewel toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmItemWallet : VmBase
    {
        public VmString TxtMoney = new VmString();
        public VmBool IsOnce = new VmBool();
        public VmBool IsSelect = new VmBool();
        public VmInt MoneyId = new VmInt();
        public VmInt MoneyAudit = new VmInt();
        public VmFloat Money = new VmFloat();

        public VmTog Tog = new VmTog();
        public VmItemWallet()
        {
            // The handler ignores its IsOn argument and reads the base class's mItem at the moment
            // it runs.
            Tog.DelOnTog = IsOn =>
            {
                VmMyWallet myWallet = VmCenter.GetVm<VmMyWallet>();
                if (myWallet.TogJewels.IsOn.Value)
                {
                    ItemOption item = this.mItem as ItemOption;
                    // For example, money 10 with diamonds_proportion 100 gives 1000钻石. The int
                    // cast truncates, so a product of 1.5 becomes 1.
                    myWallet.TxtNumJewel.Value = string.Format("{0}钻石", (int)(item.money * DataMng.mInfoGetMoney.data.diamonds_proportion));
                }

            };
        }
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            var item = val as ItemOption;
            TxtMoney.Value = string.Format("{0}元", item.money);
            // IsOnce is true only when withdraw_num is exactly 1, which makes the view show
            // FirstMark.
            IsOnce.Value = item.withdraw_num == 1 ? true : false;

            MoneyId.Value = item.id;
            MoneyAudit.Value = item.is_audit;
            Money.Value = item.money;
        }

        public override void UpdataAllVm()
        {
        }
    }
}
