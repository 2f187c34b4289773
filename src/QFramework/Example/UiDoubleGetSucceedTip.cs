/*
 * Defines the double-income success tip panel and its empty data type. OnInit takes the passed
 * data, or a new empty instance if none or another type is given. It then binds the button's click
 * to the BtnGet handler and the label to TxtTip's value on the VmDoubleGetSucceedTip that VmCenter
 * returns, and builds the bindings once.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework.Example;

namespace QFramework.Example
{
	public class UiDoubleGetSucceedTipData : UIPanelData
	{
		
	}
	public class UiDoubleGetSucceedTip : UIPanel
	{
        [SerializeField]
        public Button BtnGet;
        
		public Text TxtTip;

		private BindingSet<UiDoubleGetSucceedTip, VmDoubleGetSucceedTip> bindingSet;
		
		public const string Name = "UiDoubleGetSucceedTip";
		
		UiDoubleGetSucceedTipData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDoubleGetSucceedTipData ?? new UiDoubleGetSucceedTipData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDoubleGetSucceedTip>());
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
            bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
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
            BtnGet = null;
			
			mData = null;
		}
		
		public UiDoubleGetSucceedTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiDoubleGetSucceedTipData mData
		{
			get
			{
				// Creates an empty data object on demand, so Data never returns null, even after
				// ClearUIComponents sets it to null.
				return mPrivateData ?? (mPrivateData = new UiDoubleGetSucceedTipData());
			}
			set
			{
				// The setter keeps the base mUIData and the private field pointing at the same
				// object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
