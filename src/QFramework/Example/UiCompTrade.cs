/*
 * Lets the player pick a sale price for a staple item by binding its icon, name, price text, tip
 * text and four buttons to the shared VmCompTrade view model. OnInit wires each binding once, and
 * Build makes them live. Clicks then run the view model's commands, and the view model's value
 * changes update the widgets.
 */
using CL;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiCompTrade : UIPanel
	{
		private BindingSet<UiCompTrade, VmCompTrade> bsCompTrade;
		
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiCompTradeData ?? new UiCompTradeData();
			// The view model is fetched from VmCenter rather than created here, so code that calls
			// UpdateTrade on it fills this panel.
			this.bsCompTrade = this.CreateBindingSet<UiCompTrade, VmCompTrade>(VmCenter.GetVm<VmCompTrade>());
			this.bsCompTrade.Bind(IconStaple).For(v => v.SpriteName).To(vm => vm.IconStaple.Value);
			this.bsCompTrade.Bind(TxtStapleName).For(v => v.text).To(vm => vm.TxtStapleName.Value);
			this.bsCompTrade.Bind(TxtDiaNum).For(v => v.text).To(vm => vm.TxtDiaNum.Value);
			this.bsCompTrade.Bind(TxtTardeTip).For(v => v.text).To(vm => vm.TxtTradeTip.Value);
			this.bsCompTrade.Bind(BtnMinus).For(v => v.onClick).To(vm => vm.BtnMinus.OnBtn);
			this.bsCompTrade.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
			this.bsCompTrade.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// BtnOK has two bindings: its click command and its interactable flag, which the view
			// model sets.
			this.bsCompTrade.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			this.bsCompTrade.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			this.bsCompTrade.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{

		}

		protected override void OnShow()
		{
			// This runs on every show, not only the first open, so buttons disabled by an earlier
			// trade are re-enabled each time.
			VmCenter.GetVm<VmCompTrade>().BtnReactive();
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
			TxtStapleName = null;
			TxtTardeTip = null;
			BtnOK = null;
			TxtDiaNum = null;
			BtnMinus = null;
			BtnAdd = null;
			BtnClose = null;
			mData = null;
		}

		public UiCompTradeData Data
		{
			get { return mData; }
		}
	
		private UiCompTradeData mPrivateData;

		/// <summary>
		/// Hides the base member with a typed property whose setter also updates the base mUIData.
		/// The getter creates an empty data object when none is held, so Data returns an instance
		/// even after ClearUIComponents sets this to null.
		/// </summary>
		new private UiCompTradeData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiCompTradeData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		#region Generate
 
		#region UIComponent							
		public const string Name = "UiCompTrade";

		[SerializeField]
		public CL.AsyncSpriteLoader IconStaple;
		[SerializeField]
		public UnityEngine.UI.Text TxtStapleName;
		[SerializeField]
		public UnityEngine.UI.Text TxtTardeTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Text TxtDiaNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnMinus;
		[SerializeField]
		public UnityEngine.UI.Button BtnAdd;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		#endregion

		#endregion

	}
}
