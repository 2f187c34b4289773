/*
 * Shows the wallet panel and links its widgets to the shared wallet view model through bindings
 * created once in OnInit. Texts, list contents and button interactability flow from the view model
 * to the widgets. Clicks and toggle changes flow to view-model handlers, and each toggle's on
 * state syncs both ways. ClearUIComponents drops most widget references and the panel data on
 * teardown.
 */
using UnityEngine;
using CL;
using UnityEngine.UI;
using TMPro;
using QFramework;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiMyWalletData : UIPanelData
	{

	}

	public partial class UiMyWallet:UIPanel
	{
		public	const string Name = "UiMyWallet";

		#region UI Components
        [SerializeField] public Button BtnBack;
        [SerializeField] public Button BtnDetails;
        [SerializeField] public Text TxtMyMoney;
        [SerializeField] public UiItemWallet BtnMoney;
        [SerializeField] public CUiList ListMoney;
        [SerializeField] public Toggle TogJewels;
        [SerializeField] public Text TxtNumJewel;
        [SerializeField] public Toggle TogWechat;
        [SerializeField] public Text TxtTips;
        [SerializeField] public Button BtnWithdraw;
        [SerializeField] public TextMeshProUGUI TxtBtn;
		#endregion

		/// <summary>
		/// Holds every binding between this panel and the view model that VmCenter returns; it is
		/// filled and built in OnInit.
		/// </summary>
		private BindingSet<UiMyWallet, VmMyWallet> bsWallet;

		private UiMyWalletData mPrivateData = null;

		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to an empty data object when the caller passes none or a different type;
			// assigning through mData also stores it in the base's mUIData.
			mData = uiData as UiMyWalletData ?? new UiMyWalletData();
		    bsWallet = this.CreateBindingSet<UiMyWallet, VmMyWallet>(VmCenter.GetVm<VmMyWallet>());
		    bsWallet.Bind(ListMoney).For(v => v.ListVm).To(vm => vm.mList.Value);
		    bsWallet.Bind(BtnDetails).For(v => v.interactable).To(vm => vm.BtnDetails.Interactable.Value);
		    bsWallet.Bind(BtnDetails).For(v => v.onClick)
		        .To(vm => vm.BtnDetails.OnBtn);
		    bsWallet.Bind(TogJewels).For(v => v.onValueChanged)
		        .To(vm => vm.TogJewels.OnTog);
		    // Each toggle gets two bindings: the change event calls the view-model handler, and
		    // isOn is kept in step with IsOn in both directions, read back from the widget
		    // whenever onValueChanged fires.
		    bsWallet.Bind(TogJewels).For(v => v.isOn, v => v.onValueChanged)
		        .To(vm => vm.TogJewels.IsOn.Value).TwoWay();
		    bsWallet.Bind(TogWechat).For(v => v.onValueChanged)
		        .To(vm => vm.TogWechat.OnTog);
		    bsWallet.Bind(TogWechat).For(v => v.isOn, v => v.onValueChanged)
		        .To(vm => vm.TogWechat.IsOn.Value).TwoWay();
		    bsWallet.Bind(BtnWithdraw).For(v => v.interactable).To(vm => vm.BtnWithdraw.Interactable.Value);
		    bsWallet.Bind(BtnWithdraw).For(v => v.onClick)
		        .To(vm => vm.BtnWithdraw.OnBtn);
		    bsWallet.Bind(TxtMyMoney).For(v => v.text)
		        .To(vm => vm.TxtMyMoney.Value);
		    bsWallet.Bind(TxtTips).For(v => v.text)
		        .To(vm => vm.TxtTips.Value);
		    bsWallet.Bind(TxtBtn).For(v => v.text)
		        .To(vm => vm.TxtBtn.Value);
		    bsWallet.Bind(TxtNumJewel).For(v => v.text)
		        .To(vm => vm.TxtNumJewel.Value);
		    // Bindings declared above take effect only after Build, so any new binding must be
		    // added before this call.
		    bsWallet.Build();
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
		    BtnDetails = null;
		    TxtMyMoney = null;
		    BtnMoney = null;
		    TogJewels = null;
		    TxtNumJewel = null;
		    TogWechat = null;
		    TxtTips = null;
		    BtnWithdraw = null;
		    TxtBtn = null;
		    
			mData = null;
		}
		
		public UiMyWalletData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMyWalletData mData
		{
			get
			{
				// Creates an empty data object on first read if none was set, so Data never
				// returns null.
				return mPrivateData ?? (mPrivateData = new UiMyWalletData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}	
	}
}
