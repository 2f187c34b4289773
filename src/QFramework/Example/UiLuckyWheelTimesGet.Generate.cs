/*
 * Panel for an extra wheel spin. On init it binds two texts and the BtnGet click to a
 * VmLuckyWheelTimesGet from VmCenter, then builds the bindings. Its data class is empty and its
 * lifecycle hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
    public class UiLuckyWheelTimesGetData : UIPanelData
    {
    }
	public class UiLuckyWheelTimesGet : UIPanel
	{
		public const string Name = "UiLuckyWheelTimesGet";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnGet;
		public UnityEngine.UI.Text TxtNum;
		public UnityEngine.UI.Text TxtTip;
		
		/// <summary>
		/// Lazily created on read; writes mirror the value into mUIData.
		/// </summary>
		private UiLuckyWheelTimesGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLuckyWheelTimesGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		private UiLuckyWheelTimesGetData mPrivateData;
		
		public UiLuckyWheelTimesGetData Data
		{
			get { return mData; }
		}
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiLuckyWheelTimesGet, VmLuckyWheelTimesGet> bindingSet;
		protected override void OnInit(IUIData uiData = null)
		{			
			// A null or mismatched uiData falls back to a new empty data object.
			mData = uiData as UiLuckyWheelTimesGetData ?? new UiLuckyWheelTimesGetData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelTimesGet, VmLuckyWheelTimesGet>(VmCenter.GetVm<VmLuckyWheelTimesGet>());
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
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
			// Clearing mData means a later Data read yields a new empty object.
			BtnGet = null;			
			mData = null;
		}
	}
}
