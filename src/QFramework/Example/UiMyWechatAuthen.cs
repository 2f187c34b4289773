/*
 * Panel that shows an image loaded by name. OnInit binds the AsyncSpriteLoader's SpriteName to the
 * TxtQrUrl value of VmMyWechatAuthen, binds the back button's state and click to that view model,
 * and then builds the set. Its data class carries no fields. Data handling matches the other
 * panels: a default is used on init, mirrored into mUIData, and recreated on demand after
 * clearing.
 */
namespace QFramework.Example
{
	using System.Linq.Expressions;
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using Loxodon.Framework.Observables;
	using Loxodon.Framework.Views;
	using UnityEngine;
	using UnityEngine.UI;

	public class UiMyWechatAuthenData : UIPanelData
	{
    }
    
	public class UiMyWechatAuthen : UIPanel
	{
		public CL.AsyncSpriteLoader OathQr;
		BindingSet<UiMyWechatAuthen, VmMyWechatAuthen> bsMyWechatOath;

		public const string Name = "UiMyWechatAuthen";
		
		[SerializeField] public Button BtnBack;

		private UiMyWechatAuthenData mPrivateData = null;
        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyWechatAuthenData ?? new UiMyWechatAuthenData();

			bsMyWechatOath = this.CreateBindingSet<UiMyWechatAuthen,VmMyWechatAuthen>(VmCenter.GetVm<VmMyWechatAuthen>());

			// Whatever string the view model puts in TxtQrUrl goes straight to the loader as the
			// sprite name, and this panel does no formatting or checking of it.
			bsMyWechatOath.Bind(OathQr).For(v => v.SpriteName).To(vm => vm.TxtQrUrl.Value);

			bsMyWechatOath.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value); 
			bsMyWechatOath.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);

            bsMyWechatOath.Build();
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
			
			mData = null;
		}
		
		public UiMyWechatAuthenData Data
		{
			get { return mData; }
		}

		UiMyWechatAuthenData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiMyWechatAuthenData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
