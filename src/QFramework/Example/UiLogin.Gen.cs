/*
 * Wires the login panel to VmLogin in one binding set. Each login, service and privacy button
 * takes its interactable state and click handler from a matching view-model object. Two
 * GameObjects take their visibility from AndShow and IosShow, the toggle syncs with UserAgree, and
 * TxtCode shows a code. OnOpen then sets the Android phone button's visibility from global
 * parameters.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLoginData : UIPanelData
	{
	}

    public partial class UiLogin : UIPanel
    {
        private Loxodon.Framework.Binding.Builder.BindingSet<UiLogin, VmLogin> bsLogin;
        public const string Name = "UiLogin";

        protected override void OnInit(IUIData uiData = null)
        {
	        mData = uiData as UiLoginData ?? new UiLoginData();
            bsLogin = this.CreateBindingSet(VmCenter.GetVm<VmLogin>());
            bsLogin.Bind(BtnLoginWechat).For(v => v.interactable).To(vm => vm.BtnLogin.Interactable.Value);
            bsLogin.Bind(BtnLoginWechat).For(v => v.onClick).To(vm => vm.BtnLogin.OnBtn);
            bsLogin.Bind(BtnLoginPhone).For(v => v.interactable).To(vm => vm.BtnPhone.Interactable.Value);
            bsLogin.Bind(BtnLoginPhone).For(v => v.onClick).To(vm => vm.BtnPhone.OnBtn);
            bsLogin.Bind(BtnLoginTourist).For(v => v.interactable).To(vm => vm.BtnTourist.Interactable.Value);
            bsLogin.Bind(BtnLoginTourist).For(v => v.onClick).To(vm => vm.BtnTourist.OnBtn);
            // BtnAndroidPhone's GameObject is driven both by this binding and by OnOpen.
            bsLogin.Bind(BtnAndroidPhone.gameObject).For(v => v.activeSelf).To(vm => vm.AndShow.Value);
            bsLogin.Bind(BtnAndroidPhone).For(v => v.interactable).To(vm => vm.BtnAndroidPhone.Interactable.Value);
            bsLogin.Bind(BtnAndroidPhone).For(v => v.onClick).To(vm => vm.BtnAndroidPhone.OnBtn);
            bsLogin.Bind(IosBtnArea.gameObject).For(v => v.activeSelf).To(vm => vm.IosShow.Value);
            bsLogin.Bind(BtnService).For(v => v.interactable).To(vm => vm.BtnService.Interactable.Value);
            bsLogin.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
            bsLogin.Bind(BtnPrivacy).For(v => v.interactable).To(vm => vm.BtnPrivacy.Interactable.Value);
            bsLogin.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
            // This binding is two-way: isOn is set from UserAgree, and onValueChanged writes the
            // user's toggle back into it.
            bsLogin.Bind(Toggle).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.UserAgree.Value);
            bsLogin.Bind(TxtCode).For(v => v.text).To(vm => vm.TxtCode.Value);
            bsLogin.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
	       // This runs after OnInit's bindings, so on each open it overrides whatever AndShow last
	       // applied to the same GameObject.
	       BtnAndroidPhone.gameObject.SetActive(DataMng.mGlobalParams.data.is_apple_login);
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
    }
}
