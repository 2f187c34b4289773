/*
 * Prepares an inventory staple entry from an ItemStaple and wires its three buttons. Clicking the
 * entry toggles IsClick and records the selected entry in the static DataMng.mOldItemStaple, so
 * that a different, still-open entry is collapsed first. Compose checks the item's count, and
 * trade checks its seller status. Each then either opens a UiCenter window or shows a toast.
 */
using Loxodon.Framework.Binding.Collections;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{

	public class VmItemStaple : VmBase
	{
		private ItemStaple item;
		public  VmString Icon = new VmString();
		public  VmString TxtNameAndNum = new VmString();
		public  VmString TxtLevel = new VmString();
		public  VmBool IsClick = new VmBool(false);
		public  VmBtn BtnClick = new VmBtn();
		public  VmBtn BtnComp = new VmBtn();
		public  VmBtn BtnTrade = new VmBtn();
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			item = val as ItemStaple;
			Icon.Value = item.thumb;
			TxtNameAndNum.Value = string.Format("{0}个", item.staple_num);
			TxtLevel.Value = string.Format("{0}级",item.level );
			BtnClick.DelOnBtn = () =>{
				Debug.Log("Click");
				// The previous entry is collapsed only if it differs from this one and is still
				// open. Clicking the same entry again skips this and just flips its own IsClick
				// below.
				if(DataMng .mOldItemStaple !=null && DataMng .mOldItemStaple.IsClick  .Value && DataMng .mOldItemStaple !=this  )
				{
					DataMng .mOldItemStaple .IsClick .Value =false ;
				}
				DataMng .mOldItemStaple =this ;
				IsClick.Value = !IsClick.Value;
				BtnComp .Interactable .Value =true ;
				BtnTrade .Interactable .Value =true ;
			};
			BtnComp.DelOnBtn = () => {
				Debug.Log("合成");
				BtnComp.Interactable.Value = true;
				if (item.staple_num < item.need_num)
				{
					Singleton<UiCenter>.Instance.ShowToast(string.Format("需要{0}个才能合成",item.need_num ));
				}
				else
				{
					Singleton<UiCenter>.Instance.ShowCompose(item);
				}
			};
			BtnTrade.DelOnBtn =() => {
				Debug.Log("交易");
				BtnTrade.Interactable.Value = true;
				if (item.seller_status == 1)
				{
					Singleton<UiCenter>.Instance.ShowTradeWin(item);
				}
				else
				{
					Singleton<UiCenter>.Instance.ShowToast(string.Format("至少{0}级才能售卖",item.level +1));
				}
			};
		}
    }
}
