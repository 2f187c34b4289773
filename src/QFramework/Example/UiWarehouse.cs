/*
 * A warehouse panel that ties its lists, tab toggles, section objects and buttons to the shared
 * VmWarehouse through a binding set built once in OnInit. The view model decides which section is
 * active and what each list holds. Opening the panel sends EventIsInHome with InHome false, and
 * hiding it sends InHome true.
 */
using System;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiWarehouse : UIPanel
	{
		public const string Name = "UiWarehouse";
		public CUiList mList;
		public CUiList mRareList;
		public CUiList mStapleList;
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		public Toggle TogCommon;
		public Toggle TogRare;
		public GameObject GoCommon;
		public GameObject GoRare;
		public GameObject GoEmpty;
		public TMPro.TextMeshProUGUI TxtCommon;
		public TMPro.TextMeshProUGUI TxtRare;
		
		public UnityEngine.UI.Button BtnCookList;
		
		private UiWarehouseData mPrivateData = null;
		
		BindingSet<UiWarehouse, VmWarehouse> bindingSet;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Any uiData that is not a UiWarehouseData, including null, is replaced by fresh
			// default data.
			mData = uiData as UiWarehouseData ?? new UiWarehouseData();

			var vm = VmCenter.GetVm<VmWarehouse>();
			
			this.bindingSet = this.CreateBindingSet(vm);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.DelOnBtn);
			bindingSet.Bind(mList).For(v=>v.ListVm).To(vm=>vm.mList.Value);
			bindingSet.Bind(mStapleList).For(v=>v.ListVm).To(vm=>vm.mStapleList.Value);
			bindingSet.Bind(mRareList).For(v=>v.ListVm).To(vm=>vm.mRareList.Value);
			// Each toggle is bound twice: its change event goes to the view model's handler, and
			// isOn is kept in sync two-way with IsOn, so either side can switch tabs.
			bindingSet.Bind(TogCommon).For(v=>v.onValueChanged).To(vm=>vm.TogCommon.DelOnTog);
			bindingSet.Bind(TogCommon).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.TogCommon.IsOn.Value).TwoWay();
			bindingSet.Bind(TogRare).For(v=>v.onValueChanged).To(vm=>vm.TogRare.DelOnTog);
			bindingSet.Bind(TogRare).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.TogRare.IsOn.Value).TwoWay();
			bindingSet.Bind(GoCommon.gameObject).For(v=>v.activeSelf).To(vm=>vm.isCommon.Value);
			bindingSet.Bind(GoRare.gameObject).For(v=>v.activeSelf).To(vm=>vm.isRare.Value);
			bindingSet.Bind(GoEmpty.gameObject).For(v=>v.activeSelf).To(vm=>vm.isEmpty.Value);
			bindingSet.Bind(BtnCookList).For(v=>v.onClick).To(vm=>vm.BtnCookList.DelOnBtn);
			
			// The bindings take effect only once built, so every Bind call must come before this
			// one.
			bindingSet.Build();
		}
	
		protected override void OnOpen(IUIData uiData = null)
		{
			TypeEventSystem.Send(new EventIsInHome() { InHome = false });
		}
	
		protected override void OnShow()
		{
		}
	
		protected override void OnHide()
		{	
			TypeEventSystem.Send(new EventIsInHome() { InHome = true });
		}
	
		protected override void OnClose()
		{
		}
		
		public UiWarehouseData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// A read lazily creates default data. A write also stores the value as the base panel's
		/// mUIData, so both point to the same object.
		/// </summary>
		UiWarehouseData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiWarehouseData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{			
			BtnClose = null;
			
			mData = null;
		}
	}
}
