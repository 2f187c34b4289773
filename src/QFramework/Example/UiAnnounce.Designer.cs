using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
using MoreMountains.NiceVibrations;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
	public partial class UiAnnounce
	{
		public const string Name = "UiAnnounce";
		
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtContent;
		[SerializeField]
		public UnityEngine.UI.Toggle Toggle;
		
		private UiAnnounceData mPrivateData = null;

		private BindingSet<UiAnnounce, VmAnnounce> bsAnnounce;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiAnnounceData ?? new UiAnnounceData();

			bsAnnounce = this.CreateBindingSet<UiAnnounce, VmAnnounce>(VmCenter.GetVm<VmAnnounce>());
			bsAnnounce.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClsoe.OnBtn);
			bsAnnounce.Bind(TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
            bsAnnounce.Bind(Toggle).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogNotiify.Value);
            bsAnnounce.Build();
        }
		
		protected override void OnOpen(IUIData uiData = null)
		{
			TypeEventSystem.Send(new EventUnderUi() { show = true });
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
		
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			TxtContent = null;
			Toggle = null;

			mData = null;

		}
		
		public UiAnnounceData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiAnnounceData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiAnnounceData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
