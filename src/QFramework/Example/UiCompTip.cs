/*
 * Binds the panel's title, icon, tip and name texts and two buttons to the shared VmCompTip view
 * model from VmCenter. The icon is shown only while IsSucc is true. For each button, both its
 * interactable state and its click follow the matching VmBtn, so the view model can lock the
 * buttons while work is pending. Only OnInit does any work, and the data property lazily recreates
 * empty data after ClearUIComponents.
 */
using TMPro;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{	
	public class UiCompTipData : UIPanelData
	{
	}
	
	public class UiCompTip : UIPanel
	{
		public const string Name =  "UiCompTip";
		private BindingSet<UiCompTip, VmCompTip> bsCompTip;
		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconComp;
		[SerializeField] public Text TxtCompTip;
		[SerializeField] public Text TxtCompName;
		[SerializeField] public Button BtnBuy;

		private UiCompTipData mPrivateData;
		
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiCompTipData ?? new UiCompTipData();
			
			bsCompTip = this.CreateBindingSet<UiCompTip,VmCompTip>(VmCenter.GetVm<VmCompTip>());
			bsCompTip.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			
			bsCompTip.Bind(IconComp).For(v => v.SpriteName).To(vm => vm.IconComp.Value);
			// The whole icon object is hidden unless IsSucc is true, so an old sprite is not shown
			// during the wait or reset states.
			bsCompTip.Bind(IconComp.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value); 
			
			
			bsCompTip.Bind(TxtCompTip).For(v => v.text).To(vm => vm.TxtCompTip.Value);
			bsCompTip.Bind(TxtCompName).For(v => v.text).To(vm => vm.TxtCompName.Value);
			
			// BtnClose gets two bindings, one for interactable and one for onClick, so the view
			// model's lock reaches the button.
			bsCompTip.Bind(BtnClose).For(v=>v.interactable).To(vm=>vm.BtnClose.Interactable.Value);
			
			bsCompTip.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			
			bsCompTip.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnComfirm.Interactable.Value);
			bsCompTip.Bind(BtnBuy).For(v=>v.onClick).To(vm=>vm.BtnComfirm.OnBtn);
			bsCompTip.Build();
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
			TxtTitle = null;
			BtnClose = null;
			IconComp = null;
			TxtCompTip = null;
			TxtCompName = null;
			BtnBuy = null;
			
			mData = null;
		}
		
		public UiCompTipData Data => mData;
		
		UiCompTipData mData
		{
			get { return (mPrivateData ?? (mPrivateData = new UiCompTipData())); }
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
