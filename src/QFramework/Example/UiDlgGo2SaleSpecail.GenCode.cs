/*
 * Sets up a sale popup in which VmDlgGo2SaleSpecailData installs an OK handler and opens
 * UiDlgGo2SaleSpecail as a PopUI panel through UIKit. In OnInit the panel binds its close and get
 * buttons, label and icon to the view model held by VmCenter. The view model's BtnOK drives the
 * view's BtnGet, and TxtTips feeds TxtGetNum. Panel data lives in a UiDlgGo2SaleSpecailData that
 * is created on first read and shared with the base panel.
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
	public class VmDlgGo2SaleSpecailData:VmBase 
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
			UIKit.OpenPanel<UiDlgGo2SaleSpecail>(UILevel.PopUI);
		}
	}
	public class UiDlgGo2SaleSpecailData : UIPanelData
	{
	}
        public class UiDlgGo2SaleSpecail : UIPanel
        {
                private BindingSet<UiDlgGo2SaleSpecail, VmDlgGo2SaleSpecailData> bindingSet;

                //UI顶层方法，放到此处便于查找和修改
                public const string Name = "UiDlgGo2SaleSpecail";
                //UI组件序列化
                [SerializeField] public Button BtnClose;
                [SerializeField] public AsyncSpriteLoader ImgBg;
                [SerializeField] public AsyncSpriteLoader Icon;
                [SerializeField] public Text TxtGetNum;
                [SerializeField] public Button BtnGet;

                private UiDlgGo2SaleSpecailData mPrivateData = null;


                protected override void OnInit(IUIData uiData = null)
                {
                        // Passing no data, or data of any other type, gives an empty
                        // UiDlgGo2SaleSpecailData.
                        mData = uiData as UiDlgGo2SaleSpecailData ?? new UiDlgGo2SaleSpecailData();

                        bindingSet = this.CreateBindingSet<UiDlgGo2SaleSpecail, VmDlgGo2SaleSpecailData>(VmCenter.GetVm<VmDlgGo2SaleSpecailData>());
                        bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
                        // Both onClick and interactable of BtnGet follow BtnOK, so whether the
                        // button can be clicked is controlled from the view model.
                        bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
                        bindingSet.Bind(BtnGet).For(v=>v.interactable).To(vm=>vm.BtnOK.Interactable.Value);
                        bindingSet.Bind(TxtGetNum).For(v=>v.text).To(vm=>vm.TxtTips.Value);
                        bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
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

                /// <summary>
                /// Nulls each serialized widget and the data; the next Data read builds new empty
                /// data through the mData getter.
                /// </summary>
                protected override void ClearUIComponents()
                {
                        BtnClose = null;
                        ImgBg = null;
                        Icon = null;
                        TxtGetNum = null;
                        BtnGet = null;
                        mData = null;
                }

                public UiDlgGo2SaleSpecailData Data
                {
                        get
                        {
                                return mData;
                        }
                }

                /// <summary>
                /// Setting writes both the base mUIData and the private field, which keeps Data and
                /// the framework on one object. Reading when nothing is stored creates and keeps a
                /// new instance, so Data never returns null.
                /// </summary>
                UiDlgGo2SaleSpecailData mData
                {
                        get
                        {
                                return mPrivateData ?? (mPrivateData = new UiDlgGo2SaleSpecailData());
                        }
                        set
                        {
                                mUIData = value;
                                mPrivateData = value;
                        }
                }
        }
}
