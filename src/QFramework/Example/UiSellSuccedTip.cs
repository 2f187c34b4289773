/*
 * Displays a tip panel after a sale that shows either a waiting object or a done object. OnInit
 * stores the panel data, fetches VmSellSuccedTip from VmCenter, and binds the OK button and the
 * two objects' activeSelf to it. Build starts the bindings. The view model begins in the wait
 * state. Pressing OK calls BlackBg.Pop and puts the view model back in the wait state.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System.Linq.Expressions;

namespace QFramework.Example
{
	public class UiSellSuccedTip : UIPanel
	{
        public const string Name = "UiSellSuccedTip";
		public GameObject TranSellDone;public GameObject TranSellWait;
        [SerializeField]
        public Button BtnOK;
		
        private UiSellSuccedTipData mPrivateData;
        private BindingSet<UiSellSuccedTip, VmSellSuccedTip> bindingSet;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellSuccedTipData ?? new UiSellSuccedTipData();

            // Every binding below reads from this single VmCenter instance, so whatever sets
            // IsDone or IsWait on it switches which object is active.
            bindingSet = this.CreateBindingSet<UiSellSuccedTip, VmSellSuccedTip>(VmCenter.GetVm<VmSellSuccedTip>());
            bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bindingSet.Bind(TranSellDone.gameObject).For(v => v.activeSelf).To(vm => vm.IsDone.Value);
            bindingSet.Bind(TranSellWait.gameObject).For(v => v.activeSelf).To(vm => vm.IsWait.Value);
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
			BtnOK = null;
			mData = null;
		}
		
		public UiSellSuccedTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The setter writes both the base mUIData and the private field. The getter creates a
		/// default when the field is null, so after ClearUIComponents sets it to null, Data returns
		/// a fresh empty instance rather than null.
		/// </summary>
		UiSellSuccedTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiSellSuccedTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
	
	public class VmSellSuccedTip : VmBase
	{
		public VmBtn BtnOK = new VmBtn();
         public VmBool IsDone = new VmBool(false);
		 public VmBool IsWait = new VmBool(true);       

        public VmSellSuccedTip()
        {
            BtnOK.DelOnBtn = () =>
            {
                // This resets IsDone and IsWait, so the next time the tip opens it starts out
                // waiting.
                BtnOK.SetEnable(true);
                BlackBg.Pop();
                IsDone.Value = false;
                IsWait.Value = true;
            };
        }
    }
}
