/*
 * Prepares a lucky wheel slot from an ItemLuckWheel: its thumb image name, and an amount text
 * whose format depends on the prize sign.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;
    using Loxodon.Template;

    [Serializable]
	public class VmItemLuckWheel: VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtNum = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            var data = val as ItemLuckWheel;

            Icon.Value = data.thumb;
            // Coin prizes go through DataMng's CoinRate, with a null result shown as empty text;
            // any other sign shows num unchanged, so 5 shows as 5.
            if (data.sign == "coin")
            {
                TxtNum.Value = DataMng.Instance.CoinRate(data.num) ?? "";
            }
            else
            {
                TxtNum.Value = string.Format("{0}", data.num);
            }
        }

    }

}
