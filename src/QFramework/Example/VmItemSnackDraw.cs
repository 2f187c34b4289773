/*
 * Copies an ItemSnackDraw's thumbnail, name, halo flag and angle into bindable values, so the
 * bound UiItemSnackDraw repositions itself whenever Degree changes.
 */
using Loxodon.Framework.Binding.Collections;
using UnityEngine;

namespace QFramework.Example
{
	public class VmItemSnackDraw : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmBool IsShow = new VmBool();
		public VmFloat Degree = new VmFloat();
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			var item = val as ItemSnackDraw;
			Icon.Value = item.thumb;
			TxtName.Value = item.name;
			IsShow.Value =item .isShow ;
			Degree.Value = item.Degree;

		}
    }
}
