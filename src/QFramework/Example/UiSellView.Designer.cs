namespace QFramework.Example
{
	using global::System;
	using global::XLua;
	using global::QF;
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using global::CL;
	using global::TMPro;
    using Loxodon.Framework.Binding;
    using Loxodon.Framework.Binding.Builder;
    using Loxodon.Framework.Binding.Converters.Expressions;

	/// <summary>
	/// Sell-order panel; every widget is driven through the binding set to the shared VmSellView,
	/// so state lives in the view model, not here.
	/// </summary>
	public partial class UiSellView : UIPanel
	{
		public CL.CUiList mOderList;
		public CL.CUiList mListRare;
		public UnityEngine.UI.Button BtnClose;
		public UnityEngine.UI.Button BtnSellDetail;
		public UnityEngine.UI.Button BtnOder;
		public UnityEngine.RectTransform RootTran;
		public UnityEngine.GameObject OderNode;
		public UnityEngine.GameObject DetailNode;
		public UnityEngine.GameObject OderScroll;
		public UnityEngine.GameObject DetailScroll;
		public UnityEngine.UI.Toggle TogCommon;
		public UnityEngine.UI.Toggle TogRare;
		public UnityEngine.GameObject GoCommon;
		public UnityEngine.GameObject GoRare;
		public TMPro.TextMeshProUGUI TxtCommon;
		public TMPro.TextMeshProUGUI TxtRare;
		[UnityEngine.HideInInspector] public UnityEngine.GameObject TempScroll;
		private BindingSet<UiSellView, VmSellView> bindingSet;
		//Generate Begin
		public const string Name="UiSellView";
		
		UiSellViewData mPrivateData = null;
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		/// <summary>
		/// Binds every widget to the shared VmSellView; the view model outlives this panel and is
		/// reset in OnClose.
		/// </summary>
		protected override void OnInit(IUIData uiData=null)
		{
			mData = uiData as UiSellViewData ?? new UiSellViewData();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmSellView>());
			bindingSet.Bind(mOderList).For(v=>v.ListVm).To(vm=>vm.mOderList.Value);
			bindingSet.Bind(mListRare).For(v=>v.ListVm).To(vm=>vm.mListRare.Value);
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnSellDetail).For(v=>v.onClick).To(vm=>vm.BtnSellDetail.OnBtn);
			bindingSet.Bind(BtnOder).For(v=>v.onClick).To(vm=>vm.BtnOder.OnBtn);
			bindingSet.Bind(OderNode).For(v=>v.activeSelf).To(vm=>vm.isShowOder.Value);
			bindingSet.Bind(DetailNode).For(v=>v.activeSelf).To(vm=>vm.isShowDetail.Value);
			bindingSet.Bind(TogCommon).For(v=>v.onValueChanged).To(vm=>vm.TogCommon.OnTog);
			// Common tab's isOn is bound two-way, so a user toggle writes back into the view
			// model; the rare tab's binding below has no TwoWay.
			bindingSet.Bind(TogCommon).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.TogCommon.Interactable.Value).TwoWay();
			bindingSet.Bind(TogRare).For(v=>v.onValueChanged).To(vm=>vm.TogRare.OnTog);
			bindingSet.Bind(TogRare).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.TogRare.Interactable.Value);
			bindingSet.Bind(GoCommon).For(v=>v.activeSelf).To(vm=>vm.isCommon.Value);
			bindingSet.Bind(GoRare).For(v=>v.activeSelf).To(vm=>vm.isRare.Value);
			bindingSet.Build();
			
			
		}
		/// <summary>
		/// Runs on each open: drops any leftover TempScroll and resets to the common tab before the
		/// panel is seen.
		/// </summary>
		protected override void OnOpen(IUIData uiData=null)
		{
			if(TempScroll!=null)
			{
				UnityEngine.Object.DestroyImmediate(TempScroll);
			}
			TypeEventSystem.Send<EventIsInHome>(new EventIsInHome { InHome = false });
			// Turning TogCommon on fires its onValueChanged, which sets isCommon/isRare and tab
			// text colours through the view model.
			TogCommon.isOn=true;
			TogRare.isOn=false;
		}
		protected override void OnShow()
		{
			
		}
		/// <summary>
		/// Tells listeners the player is back in home.
		/// </summary>
		protected override void OnHide()
		{
			TypeEventSystem.Send<EventUnderUi>(new EventUnderUi { show = false });
			TypeEventSystem.Send<EventIsInHome>(new EventIsInHome { InHome = true });
		}
		protected override void OnClose()
		{
			// Resets shared page state so the next open starts fresh.
			VmCenter.GetVm<VmSellView>().InitPageValue();
		}
		//Generate End
		protected override void ClearUIComponents()
		{
			mData = null;
		}
		
		public UiSellViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Lazily creates data when none was passed; the setter also fills the base mUIData so both
		/// always hold the same object.
		/// </summary>
		UiSellViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiSellViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
