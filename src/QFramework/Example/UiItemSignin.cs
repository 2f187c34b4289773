/*
 * Shows one sign-in reward row bound to a VmItemSignin: task and money text, a progress label and
 * fill bar, a status image and an accept button. BindVm drives both the content and the visibility
 * of the parts from the view model. The row switches between its progress and accept layouts only
 * through the view model's bool properties.
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using UnityEngine.UI;
using Loxodon.Framework.Commands;

namespace QFramework.Example
{
	public class UiItemSignin : UIElement
	{
		BindingSet<UiItemSignin,VmItemSignin> bindingSet;
		public Text TxtSignTask;
		public Text TxtMoney;
		public Text TxtProgress;
		public Image ImgProgress;
		public Image ImgStatus;
		public Button BtnAccept;
		protected override void OnBeforeDestroy()
		{

		}

		public override string ComponentName
		{
			get { return "UiItemSignin"; }
		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemSignin,VmItemSignin>(viewmode as VmItemSignin);
			bindingSet.Bind(TxtSignTask).For(v => v.text).To<string>(vm => vm.TxtSigntask.Value);
			bindingSet.Bind(TxtMoney).For(v => v.text).To<string>(vm => vm.TxtMoney.Value);
			bindingSet.Bind(TxtProgress).For(v => v.text).To<string>(vm => vm.TxtProgress.Value);
			bindingSet.Bind(ImgProgress).For(v => v.fillAmount).To<float>(vm => vm.ProgressFloat.Value);
			// Visibility targets the fill image's parent object, so the whole progress group
			// hides, not just the fill.
			bindingSet.Bind(ImgProgress .transform .parent .gameObject).For(v => v.activeSelf).To<bool>(vm => vm.ShowProgress.Value);
			bindingSet.Bind(ImgStatus .gameObject ).For(v => v.activeSelf).To<bool>(vm => vm.ShowInState.Value);
			bindingSet.Bind(BtnAccept.gameObject ).For(v => v.activeSelf).To<bool>(vm => vm.ShowAcceptBtn.Value);
			bindingSet.Bind(BtnAccept).For(v => v.onClick).To(vm => vm.BtnAccept.OnBtn);
			// Interactable is bound next to onClick, so the view model can disable the button
			// while a claim is pending.
			bindingSet.Bind(BtnAccept).For(v => v.interactable).To<bool>(vm => vm.BtnAccept.Interactable.Value);
			bindingSet.Build();
		}
	}
}
