/*
 * Withdrawal result panel. OnInit takes the optional panel data and fetches the VmMyWathdraw view
 * model from VmCenter. It then binds the four texts, the status icon's visibility, and both
 * buttons' interactable state and click to that view model, so later display changes come from the
 * view model rather than from this class. The other lifecycle hooks are empty, and
 * ClearUIComponents drops the serialized references and the data.
 */
namespace QFramework.Example
{
	using System.Linq.Expressions;
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using Loxodon.Framework.Observables;
	using Loxodon.Framework.Views;
	using UnityEngine;
	using UnityEngine.UI;

	public class UiMyWathdraw : UIPanel
	{
		BindingSet<UiMyWathdraw, VmMyWathdraw> bsMyWithdraw;
		public const string Name = "UiMyWathdraw";

		[SerializeField] public Button BtnBack;
		[SerializeField] public Image ImgStatus;
		[SerializeField] public Text TxtStatus;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Text TxtWithdrawNum;
		[SerializeField] public Text TxtFeeNum;
		[SerializeField] public Button BtnDone;

		private UiMyWathdrawData mPrivateData = null;
        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData falls back to a new UiMyWathdrawData, and
			// assigning through mData also stores it in the base mUIData.
			mData = uiData as UiMyWathdrawData ?? new UiMyWathdrawData();

			bsMyWithdraw = this.CreateBindingSet<UiMyWathdraw,VmMyWathdraw>(VmCenter.GetVm<VmMyWathdraw>());

			bsMyWithdraw.Bind(TxtStatus).For(v => v.text).To(vm => vm.TxtStatus.Value);
			bsMyWithdraw.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bsMyWithdraw.Bind(TxtWithdrawNum).For(v => v.text).To(vm => vm.TxtWithdrawNum.Value);
			bsMyWithdraw.Bind(TxtFeeNum).For(v => v.text).To(vm => vm.TxtFeeNum.Value);

			bsMyWithdraw.Bind(ImgStatus.gameObject).For(v => v.activeSelf).To(vm => vm.IsSuccess.Value);

			bsMyWithdraw.Bind(BtnDone).For(v => v.interactable).To(vm => vm.BtnDone.Interactable.Value);
			bsMyWithdraw.Bind(BtnDone).For(v => v.onClick).To(vm => vm.BtnDone.OnBtn); 

			bsMyWithdraw.Bind(BtnBack).For(v => v.interactable).To(vm => vm.Btnback.Interactable.Value);  
			bsMyWithdraw.Bind(BtnBack).For(v => v.onClick).To(vm => vm.Btnback.OnBtn);

            // The bindings declared above take effect only when Build runs, so any new Bind must
            // come before this call.
            bsMyWithdraw.Build();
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
			BtnBack = null;  
			ImgStatus = null;  
			TxtStatus = null;  
			TxtTips = null;  
			TxtWithdrawNum = null;  
			TxtFeeNum = null;  
			BtnDone = null;  
			
			mData = null;
		}
		
		public UiMyWathdrawData Data
		{
			get { return mData; }
		}

		/// <summary>
		/// Created on demand: after ClearUIComponents sets it to null, the next read of Data
		/// returns a new empty UiMyWathdrawData instead of null.
		/// </summary>
		UiMyWathdrawData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiMyWathdrawData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
