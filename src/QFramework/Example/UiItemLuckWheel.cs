/*
 * Binds one lucky wheel slot to a VmItemLuckWheel, linking the slot's icon loader and its amount
 * text to the view model's Icon and TxtNum values.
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
	public class UiItemLuckWheel : UIElement
	{
		BindingSet<UiItemLuckWheel, VmItemLuckWheel> bindingSet;
		
		public AsyncSpriteLoader Icon;
		public UnityEngine.UI.Text TxtNum;
		
		
		private void Awake()
		{
		}
		
		 
		protected override void OnBeforeDestroy()
		{
			
		}
		public override string ComponentName
		{
			get { return "UiItemLuckWheel";}
		}
		
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);

			bindingSet = this.CreateBindingSet<UiItemLuckWheel, VmItemLuckWheel>(viewmode as VmItemLuckWheel);
			// The icon loader's SpriteName takes the image name held in the view model, and the
			// amount text follows TxtNum.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			
			
			bindingSet.Build();
		}
	}
}
