/*
 * A two-sided dialog bound to VmCompose, the view model that fills it for decomposing a warehouse
 * item. It has the same layout as the staple panel but no per-side tips. Texts and icon sprite
 * names are bound one way, and the close and confirm clicks go to the view model's button
 * handlers.
 */
using MyPackageName;
using CL;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiComposeData : UIPanelData
	{

	}
	
	public class UiCompose : UIPanel
	{
	    private BindingSet<UiCompose, VmCompose> bsCompose;
		[SerializeField]
		public TextMeshProUGUI TxtTitle
	;
		[SerializeField]
		public Button BtnClose
	;
		[SerializeField]
		public AsyncSpriteLoader IconLeft
	;
		[SerializeField]
		public Text TxtLeftName
	;
		[SerializeField]
		public Text TxtTips
	;
		[SerializeField]
		public Button BtnConfirm
	;
		[SerializeField]
		public AsyncSpriteLoader IconRight
	;
		[SerializeField]
		public Text TxtRightName
	;
		public const string Name = "UiCompose";
		
		private UiComposeData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Any payload that is not UiComposeData, including null, is replaced with a new empty
			// instance, which is stored in mUIData as well.
			mData = uiData as UiComposeData ?? new UiComposeData();
			bsCompose = this.CreateBindingSet<UiCompose,VmCompose>(VmCenter.GetVm<VmCompose>());
			bsCompose.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsCompose.Bind(IconLeft).For(v => v.SpriteName).To(vm => vm.IconLeft.Value);
			bsCompose.Bind(IconRight).For(v => v.SpriteName).To(vm => vm.IconRight.Value);
			bsCompose.Bind(TxtLeftName).For(v => v.text).To(vm => vm.TxtLeftName.Value);
			bsCompose.Bind(TxtRightName).For(v => v.text).To(vm => vm.TxtRightName.Value);
			bsCompose.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// The confirm click runs VmCompose's handler, which uses the item and index set by
			// UpdateVmDecomp.
			bsCompose.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCompose.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			bsCompose.Build();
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
			TxtTitle = null;
			BtnClose = null;
			IconLeft = null;
			TxtLeftName = null;
			TxtTips = null;
			BtnConfirm = null;
			IconRight = null;
			TxtRightName = null;
			
			// Setting mData to null goes through the setter. Data then lazily creates a new object
			// on the next read.
			mData = null;
		}
		
		public UiComposeData Data
		{
			get
			{
				return mData;
			}
		}
		UiComposeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiComposeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
