/*
 * Binds one prosperity task row to a VmItemProsperous and drives its once-a-second countdown.
 * Texts, icon, bar fill, and the visibility, interactivity and clicks of the CD and claim buttons
 * all follow view model values. The view model turns ticking on and off through the bound MyTimer
 * value. A positive value starts a repeating Unity invoke of UpdateTiemr, which raises mDelTime.
 * Because mDelTime is bound to the view model's mDelUpdataTips, each tick advances the countdown
 * there.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CL;

namespace QFramework.Example
{
	public class UiItemProsperous : UIElement
	{
		BindingSet<UiItemProsperous, VmItemProsperous> bindingSet;
		
		public AsyncSpriteLoader Icon;
		public UnityEngine.UI.Text TxtType;
		public UnityEngine.UI.Image Bar;
		public UnityEngine.UI.Button BtnCD;
		public UnityEngine.UI.Button BtnGet;
		public UnityEngine.UI.Text TxtCD;
		public UnityEngine.UI.Text AddNum;
		public UnityEngine.UI.Image IconMainten;
        /// <summary>
        /// Event raised once per timer tick; the TwoWay binding below connects it to the view
        /// model's tick handler.
        /// </summary>
        public UnityEvent mDelTime;



        public override string ComponentName
        {
            get { return "UiItemProsperous"; }
        }

        public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);

			bindingSet = this.CreateBindingSet<UiItemProsperous, VmItemProsperous>(viewmode as VmItemProsperous);
			bindingSet.Bind(TxtType).For(v => v.text).To(vm => vm.TxtType.Value);
			bindingSet.Bind(AddNum).For(v => v.text).To(vm => vm.AddNum.Value);
			bindingSet.Bind(TxtCD).For(v => v.text).To(vm => vm.TxtCD.Value);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.Bar.Value);
			// Button visibility is bound on the GameObject's activeSelf, separately from
			// interactable, so a button can be shown yet disabled.
			bindingSet.Bind(BtnCD.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnCD.Value);
            bindingSet.Bind(BtnCD).For(v => v.interactable).To(vm => vm.BtnCD.Interactable.Value);
            bindingSet.Bind(BtnCD).For(v => v.onClick).To(vm => vm.BtnCD.OnBtn);
            bindingSet.Bind(IconMainten.gameObject).For(v => v.activeSelf).To(vm => vm.IsMainten.Value);
			bindingSet.Bind(BtnGet.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnGet.Value);
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
            bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
            bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			
			
			
			bindingSet.Build();
		}

        /// <summary>
        /// Write-only switch for the tick timer; the getter always returns 0. A positive value
        /// starts UpdateTiemr at once and then every second, and the IsInvoking check stops
        /// repeated positive writes from starting a second schedule. Zero or less stops it.
        /// </summary>
        public float MyTimer
        {
            get
            {
                return 0;
            }
            set
            {
                if (value > 0)
                {
                    if (!IsInvoking("UpdateTiemr"))
                    {
                        InvokeRepeating("UpdateTiemr", 0, 1);
                        

                    }
                }
                else
                {
                    CancelInvoke("UpdateTiemr");
                }
            }
        }

        /// <summary>
        /// Invoked by name from MyTimer's setter, so renaming it means changing the strings there
        /// too.
        /// </summary>
        protected void UpdateTiemr()
        {
            mDelTime.Invoke();
        }
	}
}
