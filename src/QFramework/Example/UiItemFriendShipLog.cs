/*
 * Shows one day's tribute earnings and opens the detailed log for that day when the row's button
 * is pressed. SetItemData formats the numeric day as a slash-separated date and the earnings with
 * a 元 suffix, then rewires the button. The click handler pushes the day into the shared
 * VmFriendShipLog, asks UiCenter to show the log view and refreshes that view model.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiItemFriendShipLog : UIElement
	{
		BindingSet<UiItemFriendShipLog, VmItemFriendShipLog> bindingSet;
		
		public UnityEngine.UI.Text TxtTime;
		public UnityEngine.UI.Text TxtNum;
		public UnityEngine.UI.Button BtnDateLog;
		
		
		
		private void Awake()
		{
		}
		
		 
		protected override void OnBeforeDestroy()
		{
			
		}
		public override string ComponentName
		{
			get { return "UiItemFriendShipLog";}
		}
		
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);

			
		}
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            //使用基类保存过来的item和index数据需要先保存
            base.SetItemData(itemData, itemIndex);

            ItemFriendTributeLog item = itemData  as ItemFriendTributeLog;
            string strDate = item.day.ToString();
            // Assumes day has at least eight digits in year, month, day order: 12345678 becomes
            // 1234/56/78, while a shorter number makes Substring throw.
            TxtTime.text = strDate.Substring(0, 4) + "/" + strDate.Substring(4, 2) + "/" + strDate.Substring(6, 2);
            TxtNum.text = string.Format("{0}元", item.earnings);
            // Rows can be given new data, so old listeners are cleared first; otherwise one click
            // would fire every handler added before.
            BtnDateLog.onClick.RemoveAllListeners();
            BtnDateLog.onClick.AddListener(() =>
            {
                Debug.Log(string.Format("{0}", item.day));
                var vm = VmCenter.GetVm<VmFriendShipLog>();
                // The tip gets the raw digit string, not the slashed form, and both values are set
                // before the view is shown and UpdateVm runs.
                vm.TxtTip.Value = strDate;
                vm.type.Value = 3;
                UiCenter.Instance.ShowFriTributeLog(3);
                vm.UpdateVm();
            });
        }
	}
}
