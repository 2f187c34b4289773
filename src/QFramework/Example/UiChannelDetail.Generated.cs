/*
 * Displays a channel's earnings and stage progress. OnInit binds each Text and the Slider one way
 * to the matching observable value of the VmChannelDetail instance obtained from VmCenter, then
 * builds the binding set. After that, whatever UpdateVm writes into the view model shows up on
 * screen. The other lifecycle hooks are empty. ClearUIComponents drops the component references
 * and the panel data.
 */
using MyPackageName;
using CL;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiChannelDetailData : UIPanelData
	{

	}
	
	public class UiChannelDetail : UIPanel
	{
	    private BindingSet<UiChannelDetail, VmChannelDetail> bsChannelDetail;
		[SerializeField]
		public Text TxtTodayProfit
	;
		[SerializeField]
		public Text TxtTodayAddNum
	;
		[SerializeField]
		public Text TxtMonthProfit
	;
		[SerializeField]
		public Text TxtMonthAddNum
	;
		[SerializeField]
		public Text TxtAllProfit
	;
		[SerializeField]
		public Text TxtAllAddNum
	;
		[SerializeField]
		public Text TxtCurrentStage
	;
		[SerializeField]
		public Text TxtStageMoney
	;
		[SerializeField]
		public Text TxtStageSpeedMult
	;
		[SerializeField]
		public Slider Slider
	;
		[SerializeField]
		public Text TxtStageProgress
	;
		public const string Name = "UiChannelDetail";
		
		private UiChannelDetailData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A payload of another type, or null, is replaced with a fresh UiChannelDetailData.
			// Assigning through the mData setter also stores it in the base mUIData.
			mData = uiData as UiChannelDetailData ?? new UiChannelDetailData();
			bsChannelDetail = this.CreateBindingSet<UiChannelDetail,VmChannelDetail>(VmCenter.GetVm<VmChannelDetail>());
			bsChannelDetail.Bind(TxtTodayProfit).For(v => v.text).To(vm => vm.TxtTodayProfit.Value);
			bsChannelDetail.Bind(TxtTodayAddNum).For(v => v.text).To(vm => vm.TxtTodayAddNum.Value);
			bsChannelDetail.Bind(TxtMonthProfit).For(v => v.text).To(vm => vm.TxtMonthProfit.Value);
			// The view model spells this field TxtMonthAddNUm, so the lambda has to use that exact
			// name.
			bsChannelDetail.Bind(TxtMonthAddNum).For(v => v.text).To(vm => vm.TxtMonthAddNUm.Value);
			bsChannelDetail.Bind(TxtAllProfit).For(v => v.text).To(vm => vm.TxtAllProfit.Value);
			bsChannelDetail.Bind(TxtAllAddNum).For(v => v.text).To(vm => vm.TxtAllAddNum.Value);
			bsChannelDetail.Bind(TxtCurrentStage).For(v => v.text).To(vm => vm.TxtCurrentStage.Value);
			bsChannelDetail.Bind(TxtStageMoney).For(v => v.text).To(vm => vm.TxtStageMoney.Value);
			bsChannelDetail.Bind(TxtStageSpeedMult).For(v => v.text).To(vm => vm.TxtStageSpeedMult.Value);
			bsChannelDetail.Bind(Slider).For(v => v.value).To(vm => vm.SliderValue.Value);
			bsChannelDetail.Bind(TxtStageProgress).For(v => v.text).To(vm => vm.TxtStageProgress.Value);
			// Build runs only after every Bind above has been declared.
			bsChannelDetail.Build();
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
			TxtTodayProfit = null;
			TxtTodayAddNum = null;
			TxtMonthProfit = null;
			TxtMonthAddNum = null;
			TxtAllProfit = null;
			TxtAllAddNum = null;
			TxtCurrentStage = null;
			TxtStageMoney = null;
			TxtStageSpeedMult = null;
			Slider = null;
			TxtStageProgress = null;
			
			// This goes through the setter, so mUIData and mPrivateData both become null. A later
			// read of Data creates a new empty object rather than returning null.
			mData = null;
		}
		
		public UiChannelDetailData Data
		{
			get
			{
				return mData;
			}
		}
		/// <summary>
		/// The getter creates the backing object on first read. The setter keeps the base mUIData
		/// and the private backing field pointing at the same object.
		/// </summary>
		UiChannelDetailData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiChannelDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
