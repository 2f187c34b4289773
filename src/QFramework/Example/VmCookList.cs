/*
 * Wraps a close command and a list whose items UpdateVm replaces with the data from an
 * InfoRareFood.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmCookList : VmBase
	{
		public VmList mList = new VmList();
		public VmBtn BtnClose = new VmBtn();

		public VmCookList()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
		}

		public void UpdateVm(InfoRareFood info)
		{
			mList.SetListItem<ItemRareFood, VmItemRareFood>(info.data);
		}
		
	}
}
