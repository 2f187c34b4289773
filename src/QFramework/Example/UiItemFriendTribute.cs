/*
 * Binds one friend tribute row to a VmItemFriendTribute. The head image, the amount text and the
 * claim button's click are each bound to the view model's matching values. The row holds no state
 * of its own and only reflects what the view model sets.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;

namespace QFramework.Example
{
	public class UiItemFriendTribute : UIElement
	{
		BindingSet<UiItemFriendTribute, VmItemFriendTribute> bindingSet;
		
		public AsyncSpriteLoader Icon;
		public UnityEngine.UI.Text TxtGetNum;
		public UnityEngine.UI.Button BtnGet;
		
		
		
		public override string ComponentName
		{
			get { return "UiItemFriendTribute";}
		}
		
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);

			bindingSet = this.CreateBindingSet<UiItemFriendTribute, VmItemFriendTribute>(viewmode as VmItemFriendTribute);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.IconSprite.Value);
			bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			
			
			// Bindings declared above take effect only once Build runs, so any new Bind call must
			// come before it.
			bindingSet.Build();
		}

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
		{
			
		}
	}
}
