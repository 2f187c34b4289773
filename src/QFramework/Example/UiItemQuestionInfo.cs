/*
 * Binds one question row's text to the TxtQuestion value of a VmItemQuestionInfo, which supplies
 * its item's option text.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiItemQuestionInfo : UIElement
	{
		BindingSet<UiItemQuestionInfo, VmItemQuestionInfo> bindingSet;
		public UnityEngine.UI.Text TxtQuestion;
		
		private void Awake()
		{
		}
		
		protected override void OnBeforeDestroy()
		{
			
		}
		public override string ComponentName
		{
			get { return "UiItemQuestionInfo";}
		}
		
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			
			bindingSet = this.CreateBindingSet<UiItemQuestionInfo, VmItemQuestionInfo>(viewmode as VmItemQuestionInfo);
			bindingSet.Bind(TxtQuestion).For(v => v.text).To(vm => vm.TxtQuestion.Value);
			
			
			// Must follow the Bind call so the binding becomes active.
			bindingSet.Build();
		}
	}
}
