/*
 * Runs the speed-boost ad dialog. On init it binds two buttons and two text fields to the view
 * model from VmCenter. It shows an ad banner when opened, and when hidden it sends an EventUnderUi
 * with show = false and hides the banner. Panel data sits in a lazily created private field that
 * is copied into the base mUIData on every assignment.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiDlgWatchAdsForAddSpeed : UIPanel
    {
	    private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgWatchAdsForAddSpeed, VmDlgWatchAdsForAddSpeed> bindingSet;

         public const string Name = "UiDlgWatchAdsForAddSpeed";
         
         [SerializeField]
         public Button BtnClose;
         [SerializeField]
         public Text TxtMiddle;
         [SerializeField]
         public Text TxtLeaft;
         [SerializeField]
         public Button BtnWatch;
        protected override void OnInit(IUIData uiData = null)
        {
	        mData = uiData as UiDlgWatchAdsForAddSpeedData ?? new UiDlgWatchAdsForAddSpeedData();
	        // No binding below takes effect until Build is called; every Bind between here and
	        // Build targets this one view model instance.
	        bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgWatchAdsForAddSpeed>());
	        bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
		    bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
		    bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
	        bindingSet.Bind(TxtMiddle).For(v => v.text).To(vm => vm.TxtTips.Value);
	        bindingSet.Bind(TxtLeaft).For(v => v.text).To(vm => vm.TxtLeaft.Value);
	        // Visibility follows GoShow through the GameObject's activeSelf, so the whole text
	        // object is switched on or off rather than just its Text component.
	        bindingSet.Bind(TxtLeaft.gameObject).For(v => v.activeSelf).To(vm => vm.GoShow.Value);
	        bindingSet.Build();

       }
       
       protected override void OnOpen(IUIData uiData = null)
       {
           // The banner shown here is hidden in OnHide, so it stays up only between opening and
           // hiding this panel.
           Singleton<AdsMgr>.Instance.ShowBanner();
       }
       
       protected override void OnShow()
       {
       }
       
       protected override void OnHide()
       {
	       TypeEventSystem.Send(new EventUnderUi(){show = false});
	       Singleton<AdsMgr>.Instance.HideBanner();
       }
       
       protected override void OnClose()
       {
       }

       protected override void ClearUIComponents()
       {	
           BtnClose = null;
           TxtMiddle = null;
           TxtLeaft = null;
           BtnWatch = null;
           mData = null;
       }
       
       private UiDlgWatchAdsForAddSpeedData mPrivateData = null;
       
       public UiDlgWatchAdsForAddSpeedData Data
       {
           get
           {
               return mData;
           }
       }
       UiDlgWatchAdsForAddSpeedData mData
       {
           get
           {
               // If mData is read before it is set, or after ClearUIComponents sets it to null,
               // this returns a fresh empty data object instead of null; that new object is not
               // written to mUIData.
               return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForAddSpeedData());
           }
           set
           {
               mUIData = value;
               mPrivateData = value;
           }
       }
    }
}
