using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector; 
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
namespace QFramework.Example
{
	public class UiGetCoinTipData : UIPanelData
	{
	}

	public class UiGetCoinTip : UIPanel
	{
		public const string Name = "UiGetCoinTip";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Text TxtTip;
		
		private UiGetCoinTipData mPrivateData = null;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiGetCoinTip, VmGetCoinTip> bindingSet;
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UiGetCoinTipData ?? new UiGetCoinTipData();
			
			this.bindingSet = this.CreateBindingSet<UiGetCoinTip, VmGetCoinTip>(VmCenter.GetVm<VmGetCoinTip>());
			this.bindingSet.Bind(this.BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			this.bindingSet.Bind(this.TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			this.bindingSet.Build();
		}
	
		protected override void OnOpen(IUIData uiData)
		{
			AdsMgr.Instance.ShowBanner();
		}
		
		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
			AdsMgr.Instance.HideBanner();
		}

		protected override void OnClose()
		{
		}
		
		protected override void ClearUIComponents()
		{	
			mData = null;
		}
		
		public UiGetCoinTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiGetCoinTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiGetCoinTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
