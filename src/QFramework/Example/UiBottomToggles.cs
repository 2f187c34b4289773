/*
 * Drives the bottom bar of seven toggles and a mask button purely through data binding to the
 * shared VmBottomToggles. OnInit binds each toggle's change event to the view-model's OnTog
 * handler and also two-way binds its checked state to that toggle's Interactable value, so either
 * side can change it. Which toggles are visible is tied to view-model flags: LuckDraw and Set
 * follow ShowOnVerify, Dividend and My follow ShowOnGame. The mask button's click and visibility
 * are bound the same way. ClearUIComponents drops the component references and the data when the
 * panel is torn down.
 */
using QFramework;
using UniRx;
using Debug = UnityEngine.Debug;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Commands;
using Loxodon.Framework.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    /// <summary>
    /// Carries no fields; it only gives the panel a typed data object.
    /// </summary>
    public class UiBottomTogglesData : UIPanelData
    {
    }

    public class UiBottomToggles : UIPanel
    {
#region 代码生成于此之上...
		/// <summary>
		/// Holds every binding made in OnInit; it is only usable after Build is called there.
		/// </summary>
		Loxodon.Framework.Binding.Builder.BindingSet<UiBottomToggles, VmBottomToggles> bindingSet;
//代码生成于此 请在这之下编写代码...
		public const string Name = "UiBottomToggles";
		[SerializeField]
		public Toggle ToggleSnack;
		[SerializeField]
		public Toggle ToggleDividend;
		[SerializeField]
		public Toggle ToggleLuckDraw;
		[SerializeField]
		public Toggle ToggleShop;
		[SerializeField]
		public Toggle ToggleDiamond;
		[SerializeField]
		public Toggle ToggleMy;
		[SerializeField]
		public Toggle ToggleSet;
		[SerializeField]
		public Button BtnMask;

        private UiBottomTogglesData mPrivateData = null;

        protected override void ProcessMsg (int eventId,QMsg msg)
    	{
    	}

    	protected override void OnInit(IUIData uiData = null)
    	{
        	mData = uiData as UiBottomTogglesData ?? new UiBottomTogglesData();
        		// please add init code here
			bindingSet=this.CreateBindingSet<UiBottomToggles, VmBottomToggles>(VmCenter.GetVm<VmBottomToggles>());
				// Each toggle change passes the new bool to the view-model's OnTog handler.
				bindingSet.Bind(ToggleSnack).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleSnack.OnTog);
				// The second argument names onValueChanged as the event that pushes isOn back into
				// Interactable.Value; with TwoWay, setting Interactable.Value in the view-model
				// also checks or unchecks the toggle.
				bindingSet.Bind(ToggleSnack).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleSnack.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleShop).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleShop.OnTog);
				bindingSet.Bind(ToggleShop).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleShop.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleDiamond).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleDiamond.OnTog);
				bindingSet.Bind(ToggleDiamond).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleDiamond.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleDividend).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleDividend.OnTog);
				bindingSet.Bind(ToggleDividend).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleDividend.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleMy).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleMy.OnTog);
				bindingSet.Bind(ToggleMy).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleMy.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleLuckDraw).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleLuckDraw.OnTog);
				bindingSet.Bind(ToggleLuckDraw).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleLuckDraw.Interactable.Value).TwoWay();
				bindingSet.Bind(ToggleSet).For(v => v.onValueChanged).To<bool>(vm => vm.ToggleSet.OnTog);
				bindingSet.Bind(ToggleSet).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.ToggleSet.Interactable.Value).TwoWay();
				// LuckDraw and Set share one flag, so showing or hiding them always happens
				// together.
				bindingSet.Bind(ToggleLuckDraw.gameObject).For(v => v.activeSelf).To(vm => vm.ShowOnVerify.Value);
				bindingSet.Bind(ToggleSet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowOnVerify.Value);
				// Dividend and My are likewise tied together through ShowOnGame.
				bindingSet.Bind(ToggleDividend.gameObject).For(v => v.activeSelf).To(vm => vm.ShowOnGame.Value);
				bindingSet.Bind(ToggleMy.gameObject).For(v => v.activeSelf).To(vm => vm.ShowOnGame.Value);
				// The mask button's click runs the DelOnBtn delegate, and its visibility follows
				// ShowBtnMask.
				bindingSet.Bind(BtnMask).For(v => v.onClick).To(vm => vm.BtnMask.DelOnBtn);
				bindingSet.Bind(BtnMask.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnMask.Value);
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
        	//在 Destroy 时会自动移除所有绑定，不需要每个ViewModel单独调用移除
        	//它是一个可选步骤，如果界面关闭后，你想自动清理不需要的资源，请添加必要的清理代码。
			ToggleSnack = null;
			// References are cleared after teardown; OnInit would fail if it ran again without
			// them being reassigned.
			ToggleDividend = null;
			ToggleLuckDraw = null;
			ToggleShop = null;
			ToggleDiamond = null;
			ToggleMy = null;
			ToggleSet = null;
			BtnMask = null;
			mData = null;
    	}

    	/// <summary>
    	/// Never null, because the backing getter below creates empty data on demand.
    	/// </summary>
    	public UiBottomTogglesData Data => mData;
    	/// <summary>
    	/// Setting this also updates the base panel's mUIData.
    	/// </summary>
    	UiBottomTogglesData mData
	{
		get
		{
			return mPrivateData ?? (mPrivateData = new UiBottomTogglesData());
		}
		set
		{
			mUIData = value;
			mPrivateData = value;
		}
	}
#endregion
	}
}
