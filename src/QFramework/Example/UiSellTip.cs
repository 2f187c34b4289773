/*
 * Shows a confirmation tip for selling an item, with the expected payout and the item's foods. The
 * panel binds its buttons, tip text, six lists and six content objects to VmSellTip from VmCenter.
 * Two calls on the view model set it up. ShowSellTip picks the one layout that matches the number
 * of foods, fills its list, stores the item and writes the price text. UpdateVm sets what OK does,
 * based on the seller's authentication flag: it either opens UiSellAuthen with the item id or
 * sends the sell request.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System;
using System.Linq.Expressions;

namespace QFramework.Example
{
	public class UiSellTipData : UIPanelData
	{
	}

	public class UiSellTip : UIPanel
	{
        public const string Name = "UiSellTip";
		/// <summary>
		/// There are six list and content pairs, one for each food count from one to six. Each list
		/// is shown only inside its matching content object.
		/// </summary>
		public Button BtnClose;public Button BtnOK;public Text TxtTip;public CL.CUiList mList1;public CL.CUiList mList2;public CL.CUiList mList3;public CL.CUiList mList4;public CL.CUiList mList5;public CL.CUiList mList6;public GameObject Content1;public GameObject Content2;public GameObject Content3;public GameObject Content4;public GameObject Content5;public GameObject Content6;

		private UiSellTipData mPrivateData;
        private BindingSet<UiSellTip, VmSellTip> bindingSet;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellTipData ?? new UiSellTipData();

            bindingSet = this.CreateBindingSet<UiSellTip, VmSellTip>(VmCenter.GetVm<VmSellTip>());
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
            // Each list receives its items through ListVm, from the view model list with the same
            // number.
            bindingSet.Bind(mList1).For(v => v.ListVm).To(vm => vm.mList1.Value);
            bindingSet.Bind(mList2).For(v => v.ListVm).To(vm => vm.mList2.Value);
            bindingSet.Bind(mList3).For(v => v.ListVm).To(vm => vm.mList3.Value);
            bindingSet.Bind(mList4).For(v => v.ListVm).To(vm => vm.mList4.Value);
            bindingSet.Bind(mList5).For(v => v.ListVm).To(vm => vm.mList5.Value);
            bindingSet.Bind(mList6).For(v => v.ListVm).To(vm => vm.mList6.Value);
            // Each content object's activeSelf follows its ShowContent flag, and ShowSellTip sets
            // at most one of these flags to true.
            bindingSet.Bind(Content1.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent1.Value);
            bindingSet.Bind(Content2.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent2.Value);
            bindingSet.Bind(Content3.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent3.Value);
            bindingSet.Bind(Content4.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent4.Value);
            bindingSet.Bind(Content5.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent5.Value);
            bindingSet.Bind(Content6.gameObject).For(v => v.activeSelf).To(vm => vm.ShowContent6.Value);
            // Build is called after all the bindings are declared, so every binding in the set
            // takes effect together.
            bindingSet.Build();
        }
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		protected override void ClearUIComponents()
		{	
			mData = null;
		}
		
		public UiSellTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The setter updates both the base mUIData and the private field. The getter lazily
		/// creates empty data, so Data is not null even after ClearUIComponents.
		/// </summary>
		UiSellTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiSellTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
	
	public class VmSellTip : VmBase
	{
        /// <summary>
        /// Both BtnOK handlers read item.id when the button is clicked, not when the handler is
        /// assigned. ShowSellTip must therefore set this before OK is pressed.
        /// </summary>
        public ItemSell item;
        /// <summary>
        /// The layout is chosen by foods_list.Count. For example, with 3 foods ShowContent3 becomes
        /// true, the other five become false, and only mList3 gets the items. A count of 0 or above
        /// 6 hides all six contents and fills no list. Lists that are not chosen keep their earlier
        /// items, which are only hidden.
        /// </summary>
        public void ShowSellTip(ItemSell itemSell)
        {
            item = itemSell;
            switch (itemSell.foods_list.Count)
            {
                case 1:
                    ShowContent1.Value = true;
                    ShowContent2.Value = false;
                    ShowContent3.Value = false;
                    ShowContent4.Value = false;
                    ShowContent5.Value = false;
                    ShowContent6.Value = false;
                    mList1.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                case 2:
                    ShowContent1.Value = false;
                    ShowContent2.Value = true;
                    ShowContent3.Value = false;
                    ShowContent4.Value = false;
                    ShowContent5.Value = false;
                    ShowContent6.Value = false;
                    mList2.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                case 3:
                    ShowContent1.Value = false;
                    ShowContent2.Value = false;
                    ShowContent3.Value = true;
                    ShowContent4.Value = false;
                    ShowContent5.Value = false;
                    ShowContent6.Value = false;
                    mList3.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                case 4:
                    ShowContent1.Value = false;
                    ShowContent2.Value = false;
                    ShowContent3.Value = false;
                    ShowContent4.Value = true;
                    ShowContent5.Value = false;
                    ShowContent6.Value = false;
                    mList4.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                case 5:
                    ShowContent1.Value = false;
                    ShowContent2.Value = false;
                    ShowContent3.Value = false;
                    ShowContent4.Value = false;
                    ShowContent5.Value = true;
                    ShowContent6.Value = false;
                    mList5.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                case 6:
                    ShowContent1.Value = false;
                    ShowContent2.Value = false;
                    ShowContent3.Value = false;
                    ShowContent4.Value = false;
                    ShowContent5.Value = false;
                    ShowContent6.Value = true;
                    mList6.SetListItem<ItemSellType, VmItemSellTip>(itemSell.foods_list);
                    break;
                default:
                    ShowContent1.Value = false;
                    ShowContent2.Value = false;
                    ShowContent3.Value = false;
                    ShowContent4.Value = false;
                    ShowContent5.Value = false;
                    ShowContent6.Value = false;
                    break;
            }
           // The price is written into the tip text in every case, including the default case
           // where no content is shown.
           TxtTip.Value = $"售卖成功后将获得{itemSell.price}元";
        }
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();
         public VmString TxtTip = new VmString();
		public VmList mList1 = new VmList();public VmList mList2 = new VmList();public VmList mList3 = new VmList();public VmList mList4 = new VmList();public VmList mList5 = new VmList();public VmList mList6 = new VmList();public VmBool ShowContent1 = new VmBool();public VmBool ShowContent2 = new VmBool();public VmBool ShowContent3 = new VmBool();public VmBool ShowContent4 = new VmBool();public VmBool ShowContent5 = new VmBool();public VmBool ShowContent6 = new VmBool();

		   /// <summary>
		   /// Only the close handler is set here. BtnOK has no handler until UpdateVm assigns one.
		   /// </summary>
		   public VmSellTip()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable(true);
                BlackBg.Pop();
            };
        }
        /// <summary>
        /// Each call replaces the BtnOK handler. When authentication is 0, OK leads to the
        /// authentication panel; any other value sends the sell request directly.
        /// </summary>
        public void UpdateVm(Sell info)  
        {
            if (info.data.authentication == 0)
            {
                BtnOK.DelOnBtn = () =>
                {
                    //去售卖认证
                    BlackBg.Pop();
                    // The authentication panel is pushed first and its view model is filled
                    // afterwards. It gets the stored item's id as OrderId, and then UpdateNameVm
                    // is called.
                    BlackBg.Push<UiSellAuthen>();
                    var vm= VmCenter.GetVm<VmSellAuthen>();
                    vm.OrderId.Value = item.id;
                    vm.UpdateNameVm();
                    // Only this branch calls SetEnable on BtnOK itself. The other branch hands the
                    // button to ReqSellOK.
                    BtnOK.SetEnable(true);
                };
            }
            else
            {
                BtnOK.DelOnBtn = () =>
                {
                    BlackBg.Pop();
                    // The request carries the stored item's id and the user's real name from
                    // ModelUser.
                    WebCenter.ReqSellOK(BtnOK, item.id, ModelUser.Instance.UserRealname);
                };
            }
        }
    }
}
