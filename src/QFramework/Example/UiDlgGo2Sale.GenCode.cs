/*
 * Offers a single go-to button that leaves this dialog for the sell view. VmDlgGo2Sale pushes
 * UiDlgGo2Sale through BlackBg as a PopUI layer. Its handler pops that layer and then asks
 * UiCenter to show the sell view. The panel binds only BtnGoTo, in OnInit.
 */
using LitJson;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class VmDlgGo2Sale:VmBase 
	{
		public VmBtn BtnGoTo =new VmBtn();//对应btn
		
		public void ShowUi()
		{
			//reload并显示
			BtnGoTo.DelOnBtn=()=>
			{
				// This Pop pairs with the Push in ShowUi, so the dialog is removed before the sell
				// view appears.
				BlackBg.Pop();
				UiCenter.Instance.ShowSellView();
			};
			
			//push
			BlackBg.Push<UiDlgGo2Sale>(UILevel.PopUI, null, UILevel.PopUI);
		}
	}
	public class UiDlgGo2SaleData : UIPanelData
	{
	}
	public class UiDlgGo2Sale : UIPanel
	{
		private BindingSet<UiDlgGo2Sale, VmDlgGo2Sale> bindingSet=null;

		//UI顶层方法，放到此处便于查找和修改
		public const string Name = "UiDlgGo2Sale";
		//UI组件序列化
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public Button BtnGoTo;
		
		private UiDlgGo2SaleData mPrivateData = null;
		
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgGo2SaleData ?? new UiDlgGo2SaleData();

			bindingSet = this.CreateBindingSet<UiDlgGo2Sale,VmDlgGo2Sale>(VmCenter.GetVm<VmDlgGo2Sale>());
			bindingSet.Bind(BtnGoTo).For(v=>v.onClick).To(vm=>vm.BtnGoTo.OnBtn);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData=null)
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
			TxtTips = null;
			BtnGoTo = null;
			// Nulling mData resets the state, and the next Data read recreates an empty
			// UiDlgGo2SaleData.
			mData=null;
		}
		
		public UiDlgGo2SaleData Data
		{
			get{
				return mData;
			}
		}
		
		UiDlgGo2SaleData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDlgGo2SaleData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
