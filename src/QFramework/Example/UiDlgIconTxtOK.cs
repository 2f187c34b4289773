/*
 * A dialog panel whose title, count, button label, icon sprite, icon visibility and two buttons
 * are all driven by the view model that VmCenter.GetVm returns. OnInit builds the bindings once,
 * OnOpen resets the inner panel's scale and shows the banner ad, and OnHide hides the banner
 * again. ClearUIComponents drops the serialized references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
	public class UiDlgIconTxtOK : UIPanel
	{
		public const string Name = "UiDlgIconTxtOK";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public Text TxtBtn;
		[SerializeField]
		public Text TxtNum;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Text TxtTitle;
	
		private BindingSet<UiDlgIconTxtOK, VmDlgIconTxtOK> bindingSet;
	
		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one of another type, falls back to a fresh data object; the mData
			// setter also stores it in mUIData.
			mData = uiData as UiDlgIconTxtOKData ?? new UiDlgIconTxtOKData();
			// Every binding below targets this one view model instance and must be declared before
			// Build is called.
			bindingSet = this.CreateBindingSet<UiDlgIconTxtOK, VmDlgIconTxtOK> (VmCenter.GetVm<VmDlgIconTxtOK> ());

			bindingSet.Bind (TxtNum).For (v => v.text).To (vm => vm.TxtNum.Value);
			bindingSet.Bind(TxtTitle).For (v => v.text).To (vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtBtn).For (v => v.text).To (vm => vm.TxtBtn.Value);
			bindingSet.Bind(Icon).For (v => v.SpriteName).To (vm => vm.Icon.Value);
			// The icon object's active state follows GoIcon, so the view model alone decides
			// whether the icon appears.
			bindingSet.Bind(Icon.gameObject).For (v => v.activeSelf).To (vm => vm.GoIcon.Value);

			// Clicks go to the view model's button objects, and the interactable bindings let the
			// view model disable either button.
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For (v => v.interactable).To (vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnOK).For (v => v.interactable).To (vm => vm.BtnOK.Interactable.Value);
			bindingSet.Build ();
		}
		
		//打开界面时passdata 就是UIManager.OpenUI时传入的UIData,可以为null
		protected override void OnOpen(IUIData uiData = null)
		{
			// The prefab needs a direct child named Panel, since Transform.Find returns null
			// otherwise; its scale goes back to one on every open.
			transform.Find ("Panel").localScale = Vector3.one;
			Singleton<AdsMgr>.Instance.ShowBanner ();
		}

		//界面打开动画结束时调用
		protected override void OnShow()
		{
		}
		
		//界面关闭时调用
		protected override void OnHide()
		{
			// Pairs with ShowBanner in OnOpen, so the banner is up only while this dialog is
			// shown.
			Singleton<AdsMgr>.Instance.HideBanner ();
		}
		
		//界面关闭时调用
		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{			
			BtnClose = null;
			BtnOK = null;
			TxtBtn = null;
			TxtNum = null;
			Icon = null;
			TxtTitle = null;
			// This goes through the setter and clears mUIData too; the next read of mData creates
			// an empty data object.
			mData = null;
		}
		
		public UiDlgIconTxtOKData Data
		{
			get
			{
				return mData;
			}
		}

		UiDlgIconTxtOKData mData
		{
			get
			{
				// Lazily creates the data, so Data never returns null, even after
				// ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiDlgIconTxtOKData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		UiDlgIconTxtOKData mPrivateData = null;
	}
}
