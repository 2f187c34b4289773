/*
 * Binds a shop list entry to a VmItemShopStaple view model: its icon, level text, price text and
 * click button. BindVm casts the given view model and wires each widget to one of its properties
 * or to its button handler. It then calls Build so the bindings take effect.
 */
using System.Linq.Expressions;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiItemShopStaple : UIElement
	{
		BindingSet<UiItemShopStaple,VmItemShopStaple> bindingSet;
		public AsyncSpriteLoader Icon;
		public Text TxtLevel;
		public Text TxtPrice;
		public Button BtnClick;
		void Awake()
		{

		}

		protected override void OnBeforeDestroy()
		{

		}

		public override string ComponentName
		{
			get { return "UiItemShopStaple"; }
		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			// If viewmode is not a VmItemShopStaple, the as-cast yields null for the binding
			// source.
			bindingSet = this.CreateBindingSet<UiItemShopStaple,VmItemShopStaple>(viewmode as VmItemShopStaple);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To<string>(vm => vm.Icon.Value);
			bindingSet.Bind(TxtLevel).For(v => v.text).To<string>(vm => vm.TxtLevel.Value);
			bindingSet.Bind(TxtPrice).For(v => v.text).To<string>(vm => vm.TxtPrice.Value);
			bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
			bindingSet.Build();
		}
	}
}
