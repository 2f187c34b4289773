/*
 * Presents the user agreement panel. Its service, privacy, disagree, agree and close buttons are
 * bound in OnInit to click handlers on a VmUserAgree taken from VmCenter. Opening moves the panel
 * to the last sibling so it draws above its siblings and resets its scale to one. Hiding shrinks
 * the scale to zero rather than changing the GameObject's active state.
 */
using QFramework;
using UnityEngine;
using Loxodon.Framework;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Observables;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiUserAgreeData : UIPanelData
	{
	}

	// Generate Id:793ce2ce-e374-43dc-8150-212d52a76d9a
	public class UiUserAgree : UIPanel
	{
		public const string Name = "UiUserAgree";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnService;
		[SerializeField]
		public UnityEngine.UI.Button BtnPrivacy;
		[SerializeField]
		public UnityEngine.UI.Button BtnDisagree;
		[SerializeField]
		public UnityEngine.UI.Button BtnAgree;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		
		private UiUserAgreeData mPrivateData = null;
		
		BindingSet<UiUserAgree, VmUserAgree> bsAgree;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiUserAgreeData ?? new UiUserAgreeData();
			bsAgree = this.CreateBindingSet<UiUserAgree, VmUserAgree>(VmCenter.GetVm<VmUserAgree>());
			bsAgree.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			bsAgree.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			bsAgree.Bind(BtnDisagree).For(v => v.onClick).To(vm => vm.BtnDisAgree.OnBtn);
			bsAgree.Bind(BtnAgree).For(v => v.onClick).To(vm => vm.BtnAgree.OnBtn);
			bsAgree.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsAgree.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			this.transform.SetAsLastSibling();
			// Restores full scale because OnHide collapses it to zero; without this, a panel
			// reopened after a hide would stay invisible.
			this.transform.localScale = Vector3.one;
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			// A zero scale makes the panel draw nothing while its GameObject stays active.
			this.transform.localScale = Vector3.zero;
		}
		
		protected override void OnClose()
		{
		}
		
		protected override void ClearUIComponents()
		{
			BtnService = null;
			BtnPrivacy = null;
			BtnDisagree = null;
			BtnAgree = null;
			BtnClose = null;
			
			mData = null;
		}
		
		public UiUserAgreeData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Setting writes both the base mUIData and the private field; reads fall back to a fresh
		/// empty instance.
		/// </summary>
		UiUserAgreeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiUserAgreeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
