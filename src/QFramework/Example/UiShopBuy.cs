/*
 * A purchase confirmation panel that holds no purchase logic of its own. On init it binds its
 * close and buy buttons, two text fields and an async-loaded icon to the shared VmShopBuy view
 * model, so its content comes from whatever that model last loaded. Panel data lives in
 * mPrivateData and is created lazily when first read.
 */
namespace QFramework.Example
{
	using global::System;
	using global::XLua;
	using global::QF;
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using global::CL;
    using Loxodon.Framework.Binding;
    using Loxodon.Framework.Binding.Builder;
    using Loxodon.Framework.Binding.Converters.Expressions;


	public class UiShopBuyData : UIPanelData
	{
	}

	public class UiShopBuy : UIPanel
	{
		//Generate Begin
		public const string Name="UiShopBuy";
		
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnClose;
		[UnityEngine.SerializeField] public CL.AsyncSpriteLoader IconBuy;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtNeedNum;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtBuyTip;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnBuy;
		
		private BindingSet<UiShopBuy, VmShopBuy> bsShopBuy;
		UiShopBuyData mPrivateData = null;
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		/// <summary>
		/// Takes the passed data or a fresh one, then builds one binding set against the view model
		/// from VmCenter. Build runs after every Bind call.
		/// </summary>
		protected override void OnInit(IUIData uiData=null)
		{
			mData = uiData as UiShopBuyData ?? new UiShopBuyData();
			
			
			bsShopBuy = this.CreateBindingSet(VmCenter.GetVm<VmShopBuy>());
			
			// The buy button's enabled state follows the view model's BtnBuy.Interactable value,
			// and its clicks are routed to that model's OnBtn.
			bsShopBuy.Bind(BtnBuy).For(v=>v.interactable).To(vm=>vm.BtnBuy.Interactable.Value);
			bsShopBuy.Bind(BtnBuy).For(v=>v.onClick).To(vm=>vm.BtnBuy.OnBtn);
			bsShopBuy.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bsShopBuy.Bind(TxtNeedNum).For(v=>v.text).To(vm=>vm.TxtNeedNum.Value);
			bsShopBuy.Bind(TxtBuyTip).For(v=>v.text).To(vm=>vm.TxtBuyTip.Value);
			// The icon's SpriteName is bound to TxtImgBuy, which the view model fills with the
			// item's thumb string.
			bsShopBuy.Bind(IconBuy).For(v=>v.SpriteName).To(vm=>vm.TxtImgBuy.Value);
			bsShopBuy.Build();
			
		}
		protected override void OnOpen(IUIData uiData=null)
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
		//Generate End

		protected override void ClearUIComponents()
		{
			
			// Drops the component references when the framework clears the panel. Setting mData to
			// null also clears mUIData, and a later read of Data then yields a new empty object.
			BtnClose = null;
			IconBuy = null;
			TxtNeedNum = null;
			TxtBuyTip = null;
			BtnBuy = null;
			mData = null;
		}
		
		public UiShopBuyData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The getter creates data on first read. The setter keeps the base mUIData and the private
		/// field in step.
		/// </summary>
		UiShopBuyData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiShopBuyData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
