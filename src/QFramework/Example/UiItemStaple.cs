/*
 * Renders one inventory staple entry bound to a VmItemStaple: its icon, level, name-and-count
 * text, and click, compose and trade buttons. Clicking the entry toggles the view model's IsClick,
 * which shows or hides the lower action area and the small count label together. The widgets
 * reflect data only after BindVm has run, and its final Build call activates the bindings.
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
	public class UiItemStaple : UIElement
	{
		BindingSet<UiItemStaple,VmItemStaple> bindingSet;
		public AsyncSpriteLoader Icon;
		public Text TxtLevel;
		public Text TxtNameAndNum;
		public Text TxtSmallNum ;
		public GameObject GoDownArea ;
		public Button BtnClick;
		public Button BtnComp;
		public Button BtnTrade;
		void Awake()
		{

		}

		protected override void OnBeforeDestroy()
		{

		}

		public override string ComponentName
		{
			get { return "UiItemStaple"; }
		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemStaple,VmItemStaple>(viewmode as VmItemStaple);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To<string>(vm => vm.Icon.Value);
			bindingSet.Bind(TxtNameAndNum).For(v => v.text).To<string>(vm => vm.TxtNameAndNum.Value);
			bindingSet.Bind(TxtLevel).For(v => v.text).To<string>(vm => vm.TxtLevel.Value);
			bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
			// The compose and trade buttons each bind both interactable and onClick, so the view
			// model's handlers can switch them back on.
			bindingSet.Bind(BtnComp).For(v => v.interactable).To<bool>(vm =>vm.BtnComp.Interactable .Value);
			bindingSet.Bind(BtnComp).For(v => v.onClick).To(vm => vm.BtnComp.OnBtn);
			bindingSet.Bind(BtnTrade).For(v => v.interactable).To<bool>(vm => vm.BtnTrade.Interactable.Value);
			bindingSet.Bind(BtnTrade).For(v => v.onClick).To(vm => vm.BtnTrade.OnBtn);
			bindingSet.Bind(GoDownArea .gameObject ).For(v => v.activeSelf).To<bool>(vm => vm.IsClick .Value );
			bindingSet.Bind(TxtSmallNum .gameObject ).For(v => v.activeSelf).To<bool>(vm => vm.IsClick .Value );
			// TxtSmallNum reuses TxtNameAndNum, so it shows the same count string as the main
			// label.
			bindingSet.Bind(TxtSmallNum ).For(v => v.text).To<string>(vm => vm.TxtNameAndNum .Value);
			bindingSet.Build();
		}
	}

}
