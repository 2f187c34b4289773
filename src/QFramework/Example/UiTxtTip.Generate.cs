/*
 * Shows a text tip dialog whose title, content, confirm label, close-button visibility and both
 * button clicks are bound in OnInit to a VmTxtTip from VmCenter. The panel holds no logic of its
 * own: the view model sets the values and handles the clicks. Build applies the bindings once
 * every Bind call has been declared.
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
	public class UiTxtTipData : UIPanelData
	{
	}

	// Generate Id:a27a395a-6d01-49bc-b860-af75f16f2382
	public class UiTxtTip : UIPanel
	{
		public const string Name = "UiTxtTip";
		
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtContent;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtBtnConfirm;
		
		private UiTxtTipData mPrivateData = null;
		
		BindingSet<UiTxtTip,VmTxtTip> bsTxtTip;

		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTxtTipData ?? new UiTxtTipData();
			bsTxtTip = this.CreateBindingSet<UiTxtTip, VmTxtTip>(VmCenter.GetVm<VmTxtTip>());
            bsTxtTip.Bind(this.TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
			bsTxtTip.Bind(TxtTitle).For( v=>v.text).To( vm=> vm.TxtTitle.Value);
			bsTxtTip.Bind(TxtBtnConfirm).For(v=>v.text).To(vm=>vm.TxtBtnConfirm.Value);
			// Binds the close button's active state to ShowClose, so the view model can hide the
			// close button for each tip.
			bsTxtTip.Bind(BtnClose.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowClose.Value);
			// Clicks route to the view model's button handlers, and the panel adds no listeners of
			// its own.
			bsTxtTip.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bsTxtTip.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnDone.OnBtn);
            bsTxtTip.Build();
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
		
		/// <summary>
		/// Nulls the widget references and the data; the binding set field is left as is.
		/// </summary>
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			TxtContent = null;
			BtnOK = null;
			TxtBtnConfirm = null;
			
			mData = null;
		}
		
		public UiTxtTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiTxtTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTxtTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
