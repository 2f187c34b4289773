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
	public partial class UiApplyChannel
	{
		public const string Name = "UiApplyChannel";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public RectTransform ImgState;
		[SerializeField]
		public UnityEngine.UI.Text TxtStateTip;
		[SerializeField]
		public UnityEngine.UI.Text TxtGetTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnDone;
		
		private UiApplyChannelData mPrivateData = null;

		BindingSet<UiApplyChannel, VmApplyChannel> bsApplyChannel;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiApplyChannelData ?? new UiApplyChannelData();
            bsApplyChannel = this.CreateBindingSet<UiApplyChannel, VmApplyChannel>(VmCenter.GetVm<VmApplyChannel>());
			bsApplyChannel.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
            bsApplyChannel.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsApplyChannel.Bind(BtnDone).For(v => v.interactable).To(vm => vm.BtnDone.Interactable.Value);
            bsApplyChannel.Bind(BtnDone).For(v => v.onClick).To(vm => vm.BtnDone.OnBtn);
            bsApplyChannel.Bind(ImgState.gameObject).For(v => v.activeSelf).To(vm=>vm.IsDone.Value);
            bsApplyChannel.Bind(TxtStateTip).For(v => v.text).To(vm => vm.TxtStateTip.Value);
            bsApplyChannel.Bind(TxtGetTip).For(v => v.text).To(vm => vm.TxtGetTip.Value);
            bsApplyChannel.Build();
        }
		
		protected override void OnOpen(IUIData uiData = null)
		{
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
			BtnClose = null;
			ImgState = null;
			TxtStateTip = null;
			TxtGetTip = null;
			BtnDone = null;
			
			mData = null;
		}
		
		public UiApplyChannelData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiApplyChannelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiApplyChannelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
