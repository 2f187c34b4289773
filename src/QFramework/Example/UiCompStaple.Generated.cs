/*
 * A two-sided panel with a title, left and right icons and names, a tips line, a tip under each
 * side, and close and confirm buttons. OnInit binds the texts, and the icons' SpriteName, one way
 * to the VmCompStaple instance from VmCenter. Each button's onClick is bound to the view model's
 * OnBtn, so the view model handles the clicks. Panel data and cleanup follow the same pattern as
 * the other generated panels.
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
	public class UiCompStapleData : UIPanelData
	{

	}
	
	public class UiCompStaple : UIPanel
	{
	    private BindingSet<UiCompStaple, VmCompStaple> bsCompStaple;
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
		[SerializeField]
		public Text TxtLeftTip
	;
		[SerializeField]
		public Text TxtRightTip
	;
		public const string Name = "UiCompStaple";
		
		private UiCompStapleData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Any payload that is not UiCompStapleData, including null, is replaced with a new
			// empty instance.
			mData = uiData as UiCompStapleData ?? new UiCompStapleData();
			bsCompStaple = this.CreateBindingSet<UiCompStaple,VmCompStaple>(VmCenter.GetVm<VmCompStaple>());
			bsCompStaple.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// Each AsyncSpriteLoader is driven by a sprite name string held in the view model
			// rather than by a sprite reference.
			bsCompStaple.Bind(IconLeft).For(v => v.SpriteName).To(vm => vm.IconLeft.Value);
			bsCompStaple.Bind(IconRight).For(v => v.SpriteName).To(vm => vm.IconRight.Value);
			bsCompStaple.Bind(TxtLeftName).For(v => v.text).To(vm => vm.TxtLeftName.Value);
			bsCompStaple.Bind(TxtRightName).For(v => v.text).To(vm => vm.TxtRightName.Value);
			bsCompStaple.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bsCompStaple.Bind(TxtLeftTip).For(v => v.text).To(vm => vm.TxtLeftTip.Value);
			bsCompStaple.Bind(TxtRightTip).For(v => v.text).To(vm => vm.TxtRightTip.Value);
			// Both button bindings route clicks to OnBtn on the view model's VmBtn fields. What a
			// click does is set there, not in this panel.
			bsCompStaple.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCompStaple.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			bsCompStaple.Build();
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
			TxtLeftTip = null;
			TxtRightTip = null;
			
			// The setter clears the base mUIData as well. The next Data read then yields a new
			// empty object.
			mData = null;
		}
		
		public UiCompStapleData Data
		{
			get
			{
				return mData;
			}
		}
		UiCompStapleData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiCompStapleData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
