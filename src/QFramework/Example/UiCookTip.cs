/*
 * Shows the cooking result tip. OnInit binds each widget to the shared VmCookTip from VmCenter
 * through a binding set, so the view model alone sets the title, the rare-food icon, the tip text
 * and whether the two buttons accept clicks. The panel keeps its own UiCookTipData and copies it
 * into the base mUIData. ClearUIComponents drops the widget references and the data together.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using CL;


namespace QFramework.Example
{
	public class UiCookTip : UIPanel
	{
		public const string Name = "UiCookTip";

		
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		[SerializeField] public TMPro.TextMeshProUGUI TxtTitle;
		[SerializeField] public CL.AsyncSpriteLoader IconRareFood;
		[SerializeField] public UnityEngine.UI.Text TxtCookTip;
		[SerializeField] public UnityEngine.UI.Button BtnOk;
		[SerializeField] public UnityEngine.UI.Image ImgDec;
		
		private UiCookTipData mPrivateData;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiCookTip, VmCookTip> bsCookTip;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// When uiData is null or of another type, a fresh UiCookTipData is used instead.
			mData = uiData as UiCookTipData ?? new UiCookTipData();
			bsCookTip = this.CreateBindingSet<UiCookTip, VmCookTip>(VmCenter.GetVm<VmCookTip>());
			
					
			bsCookTip.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsCookTip.Bind(IconRareFood).For(v => v.SpriteName).To(vm => vm.IconRareFood.Value);
			// IsSucc drives two objects at once: the rare-food icon and the decoration image are
			// active only while the result is a success.
			bsCookTip.Bind(IconRareFood.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value);
			bsCookTip.Bind(ImgDec.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value);
			bsCookTip.Bind(TxtCookTip).For(v => v.text).To(vm => vm.TxtCookTip.Value);
			bsCookTip.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsCookTip.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCookTip.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsCookTip.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);

			bsCookTip.Build();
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
			TxtTitle = null;
			IconRareFood = null;
			TxtCookTip = null;
			BtnOk = null;
			ImgDec = null;
			
			mData = null;
		}
		
		public UiCookTipData Data
		{
			get
			{
				return mData;
			}
		}

		UiCookTipData mData
		{
			get
			{
				// Creates the data on first read, including any read after ClearUIComponents has
				// set it to null, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiCookTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
