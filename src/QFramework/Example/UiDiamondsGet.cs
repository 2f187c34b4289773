/*
 * Shows a list of diamond items. OnInit binds mList's ListVm to the mList of the shared
 * VmDiamondsGet, whose UpdateVm fills the rows from DataMng.mDiamond. OnOpen sends an EventUnderUi
 * with show set to true through TypeEventSystem.
 */
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiDiamondsGetData : UIPanelData
	{
	}

	public class UiDiamondsGet : UIPanel
	{
		public const string Name = "UiDiamondsGet";

		

		private UiDiamondsGetData mPrivateData;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDiamondsGet, VmDiamondsGet>

			bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		public CUiList mList;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// When uiData is null or of another type, an empty UiDiamondsGetData is used instead.
			mData = uiData as UiDiamondsGetData ?? new UiDiamondsGetData();
			bindingSet = this.CreateBindingSet<UiDiamondsGet, VmDiamondsGet>(VmCenter
				.GetVm<VmDiamondsGet>());
			
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);

			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			TypeEventSystem.Send(new EventUnderUi() {show = true});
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
			// Only the data is cleared; mList keeps its reference.
			mData = null;
		}
		
		public UiDiamondsGetData Data
		{
			get
			{
				return mData;
			}
		}

		UiDiamondsGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondsGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
