/*
 * Sign-in panel view. When initialised, it binds a VmMySignin from VmCenter to its list, counter
 * texts, progress bar and details button. Opening the panel sends EventIsInHome with InHome false,
 * and hiding it sends InHome true, so the two events bracket the time the panel is on screen.
 * ClearUIComponents drops the serialized references and the panel data.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using System.Security.Cryptography;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using Newtonsoft.Json;
using Loxodon.Framework.Binding;
using UniRx;
using UniRx.Triggers;
using Loxodon.Log;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Binding.Converters;
using Loxodon.Framework.Binding.Proxy;

namespace QFramework.Example
{
	/// <summary>
	/// Has no fields; it only gives the panel a typed data object.
	/// </summary>
	public class UiMySigninData : UIPanelData
	{
	}
	public class UiMySignin : UIPanel
	{
		public CL.CUiList cUiList;
		BindingSet<UiMySignin, VmMySignin> bsMysignin;

		public const string Name = "UiMySignin";

		[SerializeField]
		public UnityEngine.UI.Button BtnBack;
		[SerializeField]
		public UnityEngine.UI.Button BtnDetails;
		[SerializeField]
		public UnityEngine.UI.Text TxtSignNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtTip2;
		[SerializeField]
		public UnityEngine.UI.Text TxtSigninTask;
		[SerializeField]
		public UnityEngine.UI.Image PrograssBar;
		[SerializeField]
		public UnityEngine.UI.Text TxtProgress;
		UiMySigninData mPrivateData = null;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMySigninData ?? new UiMySigninData();
            bsMysignin = this.CreateBindingSet<UiMySignin, VmMySignin>(VmCenter.GetVm<VmMySignin>());
            // The list component receives the whole list view model held in mList rather than
            // individual items.
            bsMysignin.Bind(cUiList).For(v => v.ListVm).To(vm => vm.mList.Value);
            bsMysignin.Bind(TxtSignNum).For(v => v.text).To(vm => vm.TxtSignNum.Value);
            bsMysignin.Bind(TxtSigninTask).For(v => v.text).To(vm => vm.TxtSignintask.Value);
            bsMysignin.Bind(TxtProgress).For(v => v.text).To(vm => vm.TxtProgress.Value);
            // Image.fillAmount is clamped to 0..1, so a ProgressSignin of 0.5 draws the bar half
            // full, and any value above 1 shows it full.
            bsMysignin.Bind(PrograssBar).For(v => v.fillAmount).To(vm => vm.ProgressSignin.Value);
            bsMysignin.Bind(BtnDetails).For(v => v.onClick).To(vm => vm.BtnSigninDetail.OnBtn);
            bsMysignin.Build();
        }
        protected override void OnOpen(IUIData uiData = null)
        {
            TypeEventSystem.Send<EventIsInHome>(new EventIsInHome()
            {
                InHome = false
            });
        }
        protected override void OnShow()
        {
        }
        protected override void OnHide() 
        {
            TypeEventSystem.Send<EventIsInHome>(new EventIsInHome()
            {
                InHome = true
            });
        }
        protected override void OnClose()
        {

        }
        protected override void ClearUIComponents()
		{
			BtnBack = null;
			BtnDetails = null;
			TxtSignNum = null;
			TxtTip2 = null;
			TxtSigninTask = null;
			PrograssBar = null;
			TxtProgress = null;
			
			mData = null;
		}
		
		public UiMySigninData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMySigninData mData
        {
            // Lazily creates an empty instance, so Data stays non-null after ClearUIComponents
            // sets mData to null.
            get => mPrivateData ?? (mPrivateData = new UiMySigninData());
            set
            {
                mUIData = value;
				mPrivateData = value;
            }
        }
	}
}
