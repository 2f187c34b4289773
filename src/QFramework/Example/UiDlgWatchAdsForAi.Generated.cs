/*
 * Defines an empty data type and the panel for the ad dialog that restores the booth. On init the
 * panel binds its watch and close buttons to VmDlgWatchAdsForAi, which decides what each click
 * does. Its lifecycle hooks are empty. Its data follows the same lazily created, mUIData-mirrored
 * pattern as the other dialogs.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiDlgWatchAdsForAiData : UIPanelData
	{
		
	}
}

namespace QFramework.Example
{
	public class UiDlgWatchAdsForAi : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgWatchAdsForAi, VmDlgWatchAdsForAi> bindingSet;
		public const string Name = "UiDlgWatchAdsForAi";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public Button BtnWatch;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgWatchAdsForAiData ?? new UiDlgWatchAdsForAiData();

			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgWatchAdsForAi>());
			// The watch button's clickability follows the view model's Interactable flag, so the
			// view model can lock the button while an ad or request is in progress.
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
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
			BtnClose = null;
			TxtTips = null;
			BtnWatch = null;
			
			mData = null;
		}
		
		private UiDlgWatchAdsForAiData mPrivateData = null;

		public UiDlgWatchAdsForAiData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgWatchAdsForAiData mData
		{
			get
			{
				// The getter never returns null: a missing value is replaced with a new empty data
				// object on first read.
				return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForAiData());
			}
			set
			{
				// Assigning through this setter keeps the base panel's mUIData and the typed
				// private copy pointing at the same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
