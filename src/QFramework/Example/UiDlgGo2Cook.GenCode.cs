/*
 * Defines a popup whose view model installs its OK handler and then opens UiDlgGo2Cook as a PopUI
 * panel. In OnInit the panel binds its widgets to the VmDlgGo2Cook from VmCenter. View-model and
 * widget names differ, so the binding list is the place that pairs them.
 */
using LitJson;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class VmDlgGo2Cook:VmBase 
	{
		public VmString TxtTips=new VmString();//对应文本
		public VmString Icon=new VmString();//对应Image
		public VmBtn BtnClose =new VmBtn();//对应btn
		public VmBtn BtnOK =new VmBtn();//对应btn
		
		public void ShowUi()
		{
			//reload并显示
			BtnOK.DelOnBtn=()=>
			{
				Debug.LogError("a");
			};
			
			//push
			UIKit.OpenPanel<UiDlgGo2Cook>(UILevel.PopUI);
		}
	}
	
	public class UiDlgGo2CookData : UIPanelData
	{
	}
	public class UiDlgGo2Cook : UIPanel
	{
		private BindingSet<UiDlgGo2Cook, VmDlgGo2Cook> bindingSet=null;

		//UI顶层方法，放到此处便于查找和修改
		public const string Name = "UiDlgGo2Cook";
		//UI组件序列化
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Text TxtGetNum;
		[SerializeField]
		public Button BtnGet;
		
		private UiDlgGo2CookData mPrivateData = null;
		
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgGo2CookData ?? new UiDlgGo2CookData();

			bindingSet = this.CreateBindingSet<UiDlgGo2Cook,VmDlgGo2Cook>(VmCenter.GetVm<VmDlgGo2Cook>());
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			// The view's BtnGet is driven by the view model's BtnOK through both its click
			// delegate and its Interactable value, so disabling BtnOK greys out this button.
			bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnGet).For(v=>v.interactable).To(vm=>vm.BtnOK.Interactable.Value);
			// TxtGetNum shows TxtTips and Icon shows the Icon sprite name. ShowUi assigns neither,
			// so they show whatever the view model last held.
			bindingSet.Bind(TxtGetNum).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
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
		
		/// <summary>
		/// Drops the widget references and the data; a later Data read recreates empty data through
		/// the mData getter.
		/// </summary>
		protected override void ClearUIComponents()
		{	
			BtnClose = null;
			Icon = null;
			TxtGetNum = null;
			BtnGet = null;
			mData=null;
		}
		
		public UiDlgGo2CookData Data
		{
			get{
				return mData;
			}
		}
		
		UiDlgGo2CookData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDlgGo2CookData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
