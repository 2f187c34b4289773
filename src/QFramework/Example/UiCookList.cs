/*
 * Shows a scrolling list of rare food items bound to VmCookList, plus two close controls. Item
 * data reaches the list only through the view model's mList, which UpdateVm fills.
 */
using CL;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiCookListData : UIPanelData
	{
		
	}
	public class UiCookList : UIPanel
	{
		public Button BgClose;

		public CL.CUiList RareFoodList;
		private BindingSet<UiCookList, VmCookList> bsCookList;
		
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiCookListData ?? new UiCookListData();
			this.bsCookList = this.CreateBindingSet<UiCookList, VmCookList>(VmCenter.GetVm<VmCookList>());
			// The list component's ListVm follows the view model's mList, so replacing its items
			// redraws the rows.
			this.bsCookList.Bind(RareFoodList).For(v => v.ListVm).To(vm => vm.mList.Value);
			// The background and the close button share one command, so tapping either closes the
			// panel the same way.
			this.bsCookList.Bind(BgClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			this.bsCookList.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			this.bsCookList.Build();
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
			mData = null;
		}

		public UiCookListData Data
		{
			get { return mData; }
		}
	
		private UiCookListData mPrivateData;

		new private UiCookListData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiCookListData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		#region Generate
 
		#region UIComponent							
		public const string Name = "UiCookList";

		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		#endregion

		#endregion

	}
}
