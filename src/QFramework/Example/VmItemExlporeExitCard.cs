/*
 * Sets the exit-card reward VM from an ItemExlporeExit. It turns on the icon flag for one reward
 * kind and writes that kind's count.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemExlporeExitCard : VmBase
    {
        public VmString TxtRewardCoinNum = new VmString();
        public VmString TxtRewardDiamondNum = new VmString();
        public VmString TxtRewardProsperityNum = new VmString();
        public VmBool GoCoin = new VmBool(false);
        public VmBool GoDiamond = new VmBool(false);
        public VmBool GoProsperity = new VmBool(false);

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemExlporeExit item = val as ItemExlporeExit;
            // Each known type sets exactly one of the three flags and only its own count text.
            // Coin counts pass through DataMng.CoinRate before getting the "x" prefix. For an
            // unknown type no branch runs, so all flags and texts keep their previous values.
            switch (item.type)
            {
                case "coin":
                    GoCoin.Value = true;
                    GoDiamond.Value = false;
                    GoProsperity.Value = false;
                    TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(item.number);
                    break;
                case "diamond":
                    GoCoin.Value = false;
                    GoDiamond.Value = true;
                    GoProsperity.Value = false;
                    TxtRewardDiamondNum.Value = $"x{item.number}";
                    break;
                case "prosperity":
                    GoCoin.Value = false;
                    GoDiamond.Value = false;
                    GoProsperity.Value = true;
                    TxtRewardProsperityNum.Value = $"x{item.number}";
                    break;
            }

        }
    }
}
