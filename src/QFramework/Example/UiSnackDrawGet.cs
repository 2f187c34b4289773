/*
 * Shows the single draw-result popup as a view over VmSnackDrawGet, which fills it in
 * ShowSnackDrawGet. OnInit binds the get and close clicks, the type and button texts, the icon's
 * sprite name and the close button's visibility. The other lifecycle hooks do nothing, so all of
 * the popup's state lives in the view model.
 */
using System;
using QFramework;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using UnityEngine.UI;
using CL;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

namespace QFramework.Example
{
	public class UiSnackDrawGetData : UIPanelData
	{
	}
	public class UiSnackDrawGet : UIPanel
	{
		public AsyncSpriteLoader Icon;
		BindingSet<UiSnackDrawGet, VmSnackDrawGet> bindingSet;
		public const string Name = "UiSnackDrawGet";
			[SerializeField]
public Text       TxtGetType;
		[SerializeField]
public Button     BtnGet;
		[SerializeField]
public TextMeshProUGUI TxtBtn;
		[SerializeField]
public Button     BtnClose;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSnackDrawGetData ?? new UiSnackDrawGetData();
			bindingSet=this.CreateBindingSet<UiSnackDrawGet,VmSnackDrawGet>(VmCenter.GetVm<VmSnackDrawGet>());
			bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>(Action)vm.BtnGet.OnBtn);
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>(Action)vm.BtnClose.OnBtn);
		
			bindingSet.Bind(TxtGetType).For(v=>v.text).To(vm=>vm.TxtGetType.Value);
			bindingSet.Bind(TxtBtn).For(v=>v.text).To(vm=>vm.TxtBtn.Value);
			// The icon is loaded by name: VmSnackDrawGet sets Icon from the food's thumb field,
			// and AsyncSpriteLoader receives that string through SpriteName.
			bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
			// Close stays hidden until VmSnackDrawGet sets ShowBtnClose, which it does only above
			// 150 Prosperity.
			bindingSet.Bind(BtnClose.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnClose.Value);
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
		/// Nulling mData also nulls mUIData through the setter, and a later read of Data yields a
		/// fresh empty instance from the lazy getter.
		/// </summary>
		protected override void ClearUIComponents()
		{
			TxtGetType = null;
			BtnGet = null;
			TxtBtn = null;
			BtnClose = null;
			mData = null;
		}
		
		public UiSnackDrawGetData Data
		{
			get
			{
				return mData;
			}
		}
		private UiSnackDrawGetData mPrivateData=null;
		private UiSnackDrawGetData mData
        {
			get
            {
				return mPrivateData ?? (mPrivateData = new UiSnackDrawGetData());
            }
            set
            {
				mUIData = value;
				mPrivateData = value;
            }
        }
    }
}
