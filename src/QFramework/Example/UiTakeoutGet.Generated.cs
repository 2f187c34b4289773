/*
 * Reward panel that shows the coin amount from a takeout and offers close and collect buttons. It
 * is bound one-way to the shared VmTakeoutGet for the text and by click for both buttons. The view
 * model opens and hides this panel and fills TxtGetCoin before showing it.
 */
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Commands;
namespace QFramework.Example
{
	public class UiTakeoutGetData : UIPanelData
	{
	}
	public class UiTakeoutGet : UIPanel
	{
		private BindingSet<UiTakeoutGet, VmTakeoutGet> bindingSet;

		#region 自动化
        public const string Name = "UiTakeoutGet";
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnGet;
		[SerializeField] public Text TxtGetCoin;

		private UiTakeoutGetData mPrivateData = null;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Substitutes an empty data object for null or mismatched input.
			mData = uiData as UiTakeoutGetData ?? new UiTakeoutGetData();
			bindingSet = this.CreateBindingSet<UiTakeoutGet, VmTakeoutGet>(VmCenter.GetVm<VmTakeoutGet>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			// Displays the formatted coin string that ShowTakeoutGet writes.
			bindingSet.Bind(TxtGetCoin).For(v => v.text).To(vm => vm.TxtGetCoin.Value);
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
			BtnClose = null;
			BtnGet = null;
			TxtGetCoin = null;
			// Widget references and data are released here, after which Data lazily recreates an
			// empty data object.
			mData = null;
		}
		
		public UiTakeoutGetData Data
		{
			get{ return mData; }
		}
		
		UiTakeoutGetData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiTakeoutGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
        #endregion
		
	}
}
