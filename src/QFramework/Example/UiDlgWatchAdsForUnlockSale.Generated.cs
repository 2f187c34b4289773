/*
 * Defines the panel for the ad dialog that unlocks a sale, plus its empty data type. Only the
 * watch and close buttons are bound to VmDlgWatchAdsForUnlockSale. Each time the panel opens, the
 * close button is hidden and then brought back after a delay, so the ad offer stays on screen for
 * a while before the player can dismiss it.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace QFramework.Example
{
	public class UiDlgWatchAdsForUnlockSaleData : UIPanelData
	{
		
	}
}

namespace QFramework.Example
{
	public class UiDlgWatchAdsForUnlockSale : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgWatchAdsForUnlockSale, VmDlgWatchAdsForUnlockSale> bindingSet;
		public const string Name = "UiDlgWatchAdsForUnlockSale";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public Button BtnWatch;
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Text TxtLeftWatchNum;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgWatchAdsForUnlockSaleData ?? new UiDlgWatchAdsForUnlockSaleData();

			// All three bindings go to the view model returned by VmCenter and only become live
			// after Build.
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgWatchAdsForUnlockSale>());
			bindingSet.Bind(BtnWatch).For(v =>v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			// The close button must be hidden before the delayed call is scheduled; otherwise it
			// would be usable straight away on every open.
			BtnClose.gameObject.SetActive(false);
			// MonoBehaviour.Invoke calls ShowBtnClose by name after 20 seconds of scaled game
			// time. Using nameof keeps the string in step if the method is renamed.
			Invoke(nameof(ShowBtnClose), 20);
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

		void ShowBtnClose()
		{
			// Only reactivates the button; nothing here hides it again, so it stays visible until
			// the next OnOpen.
			BtnClose.gameObject.SetActive(true);
		}

		protected override void ClearUIComponents()
		{	
			BtnClose = null;
			TxtTips = null;
			BtnWatch = null;
			TxtTitle = null;
			TxtLeftWatchNum = null;
			
			mData = null;
		}
		
		private UiDlgWatchAdsForUnlockSaleData mPrivateData = null;

		public UiDlgWatchAdsForUnlockSaleData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgWatchAdsForUnlockSaleData mData
		{
			get
			{
				// A null private field is replaced with a new empty data object, so Data never
				// returns null.
				return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForUnlockSaleData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
