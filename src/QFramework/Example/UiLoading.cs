/*
 * Shows a loading slider that follows a view model's progress value through a data binding. On
 * opening it resets the slider and hides both the "UiOnOpen" popup and the login panel.
 * ShowProgress is a coroutine that steps the slider toward a target.
 */
using System.Collections;
using System.Collections.Generic;
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiLoading : UIPanel
    {
        public Slider Bar;

        private Loxodon.Framework.Binding.Builder.BindingSet<UiLoading, VmLoading> bindingSet;

        protected override void OnInit(IUIData uiData = null)
        {
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmLoading>());
            // The slider's value follows mPrecent on the VmLoading instance from VmCenter. Build
            // runs after the Bind call so that the binding takes effect.
            bindingSet.Bind(Bar).For(v => v.value).To(vm => vm.mPrecent.Value);
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            Bar.value = 0;
            UIRoot.Instance.PopUI.Find("UiOnOpen").Hide();
            UIKit.HidePanel<UiLogin>();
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

        public float Loading
        {
            get
            {
                return 0f;
            }
            set
            {
                CancelInvoke("ShowStop");
                // Setting any value first cancels pending ShowStop calls, so repeated sets leave
                // only one repeating schedule, every 0.01 seconds.
                InvokeRepeating("ShowStop", 0f, .01f);
            }
        }

        IEnumerator ShowProgress(float target)
        {
            while (Bar.value < target)
            {
                // Bar rises 0.03 every 0.02 seconds until it reaches target. Going from 0 toward
                // 0.1 takes four steps and ends at 0.12, above the target.
                yield return new WaitForSeconds(0.02f);
                Bar.value += 0.03f;
            }
        }

        private void ShowStop()
        {

        }
    }
}
