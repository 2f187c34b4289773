/*
 * Shows an ItemArrList's num as plain text for a jewel wheel slot; num 30 becomes 30.
 */
namespace QFramework.Example
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;

	[Serializable]
	public class VmItemJewelWheel: VmBase
	{
		public VmString TxtNum = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            var data = val as ItemArrList;

            TxtNum.Value = string.Format("{0}", data.num);
        }

    }

}
