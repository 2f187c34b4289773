/*
 * Binds one jewel wheel slot's number text to the TxtNum value of its VmItemJewelWheel; the view
 * model formats the number and the binding keeps the text in step.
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
	public class UiItemJewelWheel : UIElement
	{
		BindingSet<UiItemJewelWheel, VmItemJewelWheel> bindingSet;
		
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

			bindingSet = this.CreateBindingSet<UiItemJewelWheel, VmItemJewelWheel>(viewmode as VmItemJewelWheel);
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			
			
			// Build activates the single binding declared above it.
			bindingSet.Build();
		}
	}
}
