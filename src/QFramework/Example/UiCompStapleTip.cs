/*
 * Binds the panel's title, icon, level and tip texts, a fail icon and two buttons to the shared
 * VmCompStapleTip view model taken from VmCenter, so calls on that view model drive what the panel
 * shows. The icon and level text are visible only while IsSucc is true, and the fail icon only
 * while isFail is true. Clicks go to the view model's button handlers. OnInit sets up and builds
 * the bindings, and the other lifecycle hooks do nothing.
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
	public class UiCompStapleTipData : UIPanelData
	{
	}
	
	public class UiCompStapleTip : UIPanel
	{
		public const string Name =  "UiCompStapleTip";
		private BindingSet<UiCompStapleTip, VmCompStapleTip> bsCompStaple;
		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconComp;
		[SerializeField] public Text TxtCompLv;
		[SerializeField] public Text TxtCompTip;
		[SerializeField] public Button BtnBuy;
		[SerializeField] public Image IconFail;

		private UiCompStapleTipData mPrivateData;
		
		protected override void OnInit (IUIData uiData = null)
		{
			// Missing or wrongly typed data is replaced with an empty instance, so this setter
			// never receives null here.
			mData = uiData as UiCompStapleTipData ?? new UiCompStapleTipData();

			bsCompStaple = this.CreateBindingSet<UiCompStapleTip, VmCompStapleTip>(VmCenter.GetVm<VmCompStapleTip>());
			bsCompStaple.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsCompStaple.Bind(IconComp).For(v => v.SpriteName).To(vm => vm.IconComp.Value);
			bsCompStaple.Bind(IconComp.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value); 
			bsCompStaple.Bind(TxtCompLv).For(v => v.text).To(vm => vm.TxtCompLv.Value);	
			bsCompStaple.Bind(TxtCompLv.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value); 			
			bsCompStaple.Bind(TxtCompTip).For(v => v.text).To(vm => vm.TxtCompTip.Value);
			bsCompStaple.Bind(IconFail.gameObject).For(v => v.activeSelf).To(vm => vm.isFail.Value); 

			
			
			
			bsCompStaple.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bsCompStaple.Bind(BtnBuy).For(v=>v.onClick).To(vm=>vm.BtnComfirm.OnBtn);
			// Build comes after every Bind call above because it completes the whole set.
			bsCompStaple.Build();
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
			TxtCompLv = null;
			TxtCompTip = null;
			BtnBuy = null;
			IconFail = null;
			
			mData = null;
		}
		
		public UiCompStapleTipData Data => mData;
		
		UiCompStapleTipData mData
		{
			// The data is created on first read, so reading Data after ClearUIComponents has
			// nulled it returns a fresh empty instance rather than null.
			get { return (mPrivateData ?? (mPrivateData = new UiCompStapleTipData())); }
			
			set
			{
				// Writes both the base class's mUIData and the typed field so the two stay in
				// step.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
