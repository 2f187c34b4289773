/*
 * A sale confirmation: ShowUi on VmSellConfirm pushes the UiSellConfirm panel through BlackBg,
 * remembers the item view model, and fills the icon and price text that the panel's bindings
 * display. Pressing OK posts the item id to the server. On success, the item's count drops by one,
 * its view model is refreshed, the panel is popped and a tip dialog opens. Close simply pops the
 * panel.
 */
using System;
using QFramework;
using System.Linq.Expressions;
using LJFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class VmSellConfirm:VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		VmItemRare mVmItem;
		public VmSellConfirm()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
			BtnOK.DelOnBtn = () =>
			{
				SellRare();
			};
				
		}
    
		/// <summary>
		/// SellRare uses mVmItem, so it depends on ShowUi having run first. BtnOK is enabled again
		/// and the server message is toasted whatever the outcome, before the success check.
		/// </summary>
		private async void SellRare()
		{
			ItemSnackSpecail item = mVmItem.mItem as ItemSnackSpecail;
			// The doubled braces are escapes in the interpolated string, so an id of 42 becomes
			// {"id":42}.
			string info = $@"{{""id"":{item.id}}}";
			InfoBase infoBase =  await WebUtil.PostSlience<InfoBase>("staple/seller_rare", info);
			BtnOK.SetEnable(true);
			UiCenter.Instance.ShowToast(infoBase.msg);
			if (infoBase.success)
			{
				item.num--;
				// For example, a count of 1 becomes 0 and is_sure turns false, while a count of 3
				// becomes 2 and is_sure stays true.
				item.is_sure = item.num > 0;
				mVmItem.SetItem(item);
				BlackBg.Pop();
				// The second message, shown through the VmTxtTip view model, appears only on
				// success and only after the confirm panel has been popped.
				VmCenter.GetVm<VmTxtTip>().InitTxtTip(infoBase.msg, "售卖成功", null, false, "确认");
			}
		}
		public void ShowUi(VmItemRare VmItem)
		{
			BlackBg.Push<UiSellConfirm>();
			mVmItem = VmItem;
			ItemSnackSpecail item = VmItem.mItem as ItemSnackSpecail;
			Icon.Value = item.thumb;
			TxtTips.Value = $"出售成功后将获得{item.price}元";
			
		}
	}
	
	
	
	
	public class UiSellConfirmData : UIPanelData
	{
	}
	public class UiSellConfirm : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiSellConfirm,VmSellConfirm> bindingSet;
		public const string Name = "UiSellConfirm";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Text TxtTip;
		private UiSellConfirmData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiSellConfirmData ?? new UiSellConfirmData();
			bindingSet = this.CreateBindingSet<UiSellConfirm,VmSellConfirm>(VmCenter.GetVm<VmSellConfirm>());
			bindingSet.Bind<Button>(BtnClose).For<Button.ButtonClickedEvent>(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind<Button>(BtnOK).For<Button.ButtonClickedEvent>(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind<Text>(TxtTip).For<string>(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind<AsyncSpriteLoader>(Icon).For<string>(v => v.SpriteName).To(vm => vm.Icon.Value);

			bindingSet.Build();
		}
		protected override void OnOpen (IUIData uiData = null)
		{
		}
		protected override void OnShow ()
		{
		}
		protected override void OnHide ()
		{
		}
		
		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			BtnClose = null;
			BtnOK = null;
			Icon = null;
			TxtTip = null;
			mData = null;
		}
		
		public UiSellConfirmData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiSellConfirmData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiSellConfirmData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
