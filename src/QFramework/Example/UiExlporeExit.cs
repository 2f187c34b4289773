/*
 * Runs an exit prompt panel whose abandon and revive buttons and list are bound to a VmExlporeExit
 * view model from VmCenter. Abandon routes to BtnClose and Resurgence routes to BtnWatch, whose
 * Interactable value also enables or disables the button. The open, show, hide and close hooks are
 * empty.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace QFramework.Example
{
	public class UiExlporeExitData : UIPanelData
	{
	}

	// Generate Id:2fdd17e1-b2f9-48c9-bd41-f627ddc75012
	public class UiExlporeExit : UIPanel
	{
		public CUiList mList;
		#region 容器绑定表

		private BindingSet<UiExlporeExit, VmExlporeExit> bindingSet;

		#endregion
		public const string Name = "UiExlporeExit";
		
		[SerializeField] public Button BtnAbandon;
		[SerializeField] public Button BtnResurgence;
		
		private UiExlporeExitData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiExlporeExitData ?? new UiExlporeExitData();
			
			#region UI组件绑定
			// The bindings are built once at init; Build must follow every Bind call.
			bindingSet = this.CreateBindingSet<UiExlporeExit, VmExlporeExit>(VmCenter.GetVm<VmExlporeExit>());
			
			bindingSet.Bind(BtnAbandon).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnResurgence).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnResurgence).For(v=>v.interactable).To(vm=>vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Build();
			#endregion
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
		/// Setting mData to null clears both mUIData and mPrivateData through the setter.
		/// </summary>
		protected override void ClearUIComponents()
		{
			BtnAbandon = null;
			BtnResurgence = null;
			mData = null;
		}
		
		public UiExlporeExitData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The getter creates the data object lazily, so Data never returns null even after
		/// ClearUIComponents.
		/// </summary>
		private UiExlporeExitData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiExlporeExitData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
