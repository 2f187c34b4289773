/*
 * Runs the double-reward dialog. On init it binds its close and watch buttons and two text fields
 * to VmDoubleGet. Opening the panel shows an ad banner. Hiding it sends an EventUnderUi with show
 * = false and hides the banner, so the banner's lifetime matches the panel's visible period.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace QFramework.Example
{
	public class UiDoubleGetData : UIPanelData
	{
		
	}
}

namespace QFramework.Example
{
	public class UiDoubleGet : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDoubleGet, VmDoubleGet> bindingSet;
		public const string Name = "UiDoubleGet";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnWatch;
		/// <summary>
		/// These two fields have no SerializeField attribute, but Unity still serializes them
		/// because they are public, so they can be assigned in the inspector.
		/// </summary>
		public Text TxtDoubleMlt;
		public TextMeshProUGUI TxtDoubleTime;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDoubleGetData ?? new UiDoubleGetData();

			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDoubleGet>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The multiplier and time labels receive their strings from the view model; this panel
			// does no formatting of its own.
			bindingSet.Bind(TxtDoubleMlt).For(v => v.text).To(vm => vm.TxtDoubleMlt.Value);
			bindingSet.Bind(TxtDoubleTime).For(v => v.text).To(vm => vm.TxtDoubleTime.Value);
			bindingSet.Bind(BtnWatch).For(v =>v.onClick).To(vm => vm.BtnWatch.OnBtn);
			// The watch button is disabled whenever the view model's Interactable value is false.
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			Singleton<AdsMgr>.Instance.ShowBanner();
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			// The event is sent before the banner is hidden; both steps run every time the panel
			// hides, even if it never became visible.
			TypeEventSystem.Send(new EventUnderUi(){show = false});
			Singleton<AdsMgr>.Instance.HideBanner();
		}
		
		protected override void OnClose()
		{
		}
		

		protected override void ClearUIComponents()
		{	
			BtnClose = null;
			BtnWatch = null;
			
			mData = null;
		}
		
		private UiDoubleGetData mPrivateData = null;

		public UiDoubleGetData Data
		{
			get
			{
				return mData;
			}
		}
		UiDoubleGetData mData
		{
			get
			{
				// If nothing has been assigned, a new empty data object is created and kept,
				// without updating mUIData.
				return mPrivateData ?? (mPrivateData = new UiDoubleGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
