/*
 * Shows the status of a listing attempt by binding a title, icon, status text, tip text and two
 * buttons to the shared VmCompTradeTip view model. The view model decides what is shown and when
 * the buttons are clickable; the panel only forwards clicks and displays the bound values. Because
 * the view model comes from VmCenter, it can be filled before or while the panel is open.
 */
using CL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	/// <summary>
	/// Holds no fields; it only gives the panel's data a distinct type.
	/// </summary>
	public class UiCompTradeTipData : UIPanelData
	{
		
	}
	public class UiCompTradeTip : UIPanel
	{
		private BindingSet<UiCompTradeTip, VmCompTradeTip> bsCompTradeTip;
		
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiCompTradeTipData ?? new UiCompTradeTipData();
			this.bsCompTradeTip = this.CreateBindingSet<UiCompTradeTip, VmCompTradeTip>(VmCenter.GetVm<VmCompTradeTip>());
			this.bsCompTradeTip.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			this.bsCompTradeTip.Bind(IconStaple).For(v => v.SpriteName).To(vm => vm.IconStaple.Value);
			this.bsCompTradeTip.Bind(TxtTradeStatus).For(v => v.text).To(vm => vm.TxtTradeStatus.Value);
			this.bsCompTradeTip.Bind(TxtTardeTip).For(v => v.text).To(vm => vm.TxtTradeTips.Value);
			// Both buttons bind their interactable flag, so the view model can lock them while a
			// result is pending.
			this.bsCompTradeTip.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			this.bsCompTradeTip.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			this.bsCompTradeTip.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			this.bsCompTradeTip.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			this.bsCompTradeTip.Build();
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
			IconStaple = null;
			TxtTradeStatus = null;
			TxtTardeTip = null;
			BtnOK = null;
			BtnClose = null;
			TxtTitle = null;
			mData = null;
		}

		public UiCompTradeTipData Data
		{
			get { return mData; }
		}
	
		private UiCompTradeTipData mPrivateData;

		/// <summary>
		/// Same pattern as in the trade panel: the setter updates the base mUIData too, and the
		/// getter creates empty data on demand, so Data never returns null.
		/// </summary>
		new private UiCompTradeTipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiCompTradeTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		#region Generate
 
		#region UIComponent							
		public const string Name = "UiCompTradeTip";

		[SerializeField]
		public CL.AsyncSpriteLoader IconStaple;
		[SerializeField]
		public UnityEngine.UI.Text TxtTradeStatus;
		[SerializeField]
		public UnityEngine.UI.Text TxtTardeTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtTitle;
		#endregion

		#endregion

	}
}
