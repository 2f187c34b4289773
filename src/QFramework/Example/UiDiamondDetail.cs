/*
 * Lists diamond detail records. OnInit binds the back button's clicks and the mList row view model
 * to the shared VmDiamondDetail from VmCenter. That view model fills the rows in UpdateVm and
 * hides this panel when back is pressed. ClearUIComponents resets only the panel data; BtnBack and
 * mList keep their references.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;


namespace QFramework.Example
{
	public class UiDiamondDetailData : UIPanelData
	{
	}

	public class UiDiamondDetail : UIPanel
	{
		public const string Name = "UiDiamondDetail";

		

		private UiDiamondDetailData mPrivateData;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDiamondDetail, VmDiamondDetail>

			bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		public UnityEngine.UI.Button BtnBack;
		public CUiList mList;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDiamondDetailData ?? new UiDiamondDetailData();
			bindingSet = this.CreateBindingSet<UiDiamondDetail, VmDiamondDetail>(VmCenter
				.GetVm<VmDiamondDetail>());
			
			// Clicks go to the back handler in VmDiamondDetail, which hides this panel and then
			// re-enables the button.
			bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);

			bindingSet.Build();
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
			
			mData = null;
		}
		
		public UiDiamondDetailData Data
		{
			get
			{
				return mData;
			}
		}

		UiDiamondDetailData mData
		{
			get
			{
				// Created again on the next read after ClearUIComponents has set it to null.
				return mPrivateData ?? (mPrivateData = new UiDiamondDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
