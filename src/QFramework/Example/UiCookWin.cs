/*
 * Shows the cooking window for one rare food. OnInit binds the icon, name, price text, ingredient
 * list and the close and cook buttons to the shared VmCookWin from VmCenter, and from then on the
 * view model drives them. VmCookWin.UpdateVm also reads this panel's mList to find the last active
 * ingredient row, so its rows are matched to the view model's list by index.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Spine.Unity;
using CL;
using Lean.Gui;
using TMPro;


namespace QFramework.Example
{
	public class UiCookWinData : UIPanelData
	{
	}

	public class UiCookWin : UIPanel
	{
		public const string Name = "UiCookWin";

		
		[SerializeField] public CL.AsyncSpriteLoader Icon;
		[SerializeField] public UnityEngine.UI.Text TxtName;
		[SerializeField] public UnityEngine.UI.Text TxtPrice;
		[SerializeField] public UnityEngine.UI.Button BtnCook;
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		
		private UiCookWinData mPrivateData;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiCookWin, VmCookWin> bsCookWin;
		/// <summary>
		/// Ingredient row list. Its ListVm is bound to VmCookWin.mList, and VmCookWin.UpdateVm
		/// reads its mListItem objects directly.
		/// </summary>
		public CUiList mList;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiCookWinData ?? new UiCookWinData();
			bsCookWin = this.CreateBindingSet<UiCookWin, VmCookWin>(VmCenter.GetVm<VmCookWin>());
			
					
			bsCookWin.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bsCookWin.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bsCookWin.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bsCookWin.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
			bsCookWin.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Only BtnCook has its interactable state bound; BtnClose only forwards its clicks.
			bsCookWin.Bind(BtnCook).For(v => v.interactable).To(vm => vm.BtnCook.Interactable.Value);
			bsCookWin.Bind(BtnCook).For(v => v.onClick).To(vm => vm.BtnCook.OnBtn);

			bsCookWin.Build();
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
			Icon = null;
			TxtName = null;
			TxtPrice = null;
			BtnCook = null;
			BtnClose = null;
			
			mData = null;
		}
		
		public UiCookWinData Data
		{
			get
			{
				return mData;
			}
		}

		UiCookWinData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiCookWinData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
