using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector; 
using CL;
using TMPro;
using Loxodon.Framework.Binding;
namespace QFramework.Example
{
	public class UiInviterInfoData : UIPanelData
	{
	}

	public class UiInviterInfo : UIPanel
	{
		public const string Name = "UiInviterInfo";
		
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtInviterName;
		[SerializeField]
		public UnityEngine.UI.Button BtnCopyWeChat;
		[SerializeField]
		public UnityEngine.UI.Text TxtWechat;
		[SerializeField]
		public UnityEngine.UI.Button BtnCopyQQ;
		[SerializeField]
		public UnityEngine.UI.Text TxtQQ;
		[SerializeField]
		public UnityEngine.UI.Button BtnSet;
		[SerializeField]
		public RectTransform TributeSet;
		[SerializeField]
		public UnityEngine.UI.Text TxtTodayLable;
		[SerializeField]
		public UnityEngine.UI.Text TxtToday;
		[SerializeField]
		public UnityEngine.UI.Text TxtTotal;
		[SerializeField]
		public UnityEngine.UI.Button BtnSwitch;
		
		private UiInviterInfoData mPrivateData = null;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiInviterInfo, VmInviterInfo> bindingSet;
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UiInviterInfoData ?? new UiInviterInfoData();
			
			this.bindingSet = this.CreateBindingSet<UiInviterInfo, VmInviterInfo>(VmCenter.GetVm<VmInviterInfo>());
			this.bindingSet.Bind(this.BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			this.bindingSet.Bind(this.TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			this.bindingSet.Bind(this.BtnCopyWeChat).For(v => v.interactable).To(vm => vm.BtnCopyWechat.Interactable.Value);
			this.bindingSet.Bind(this.BtnCopyWeChat).For(v => v.onClick).To(vm => vm.BtnCopyWechat.OnBtn);
			this.bindingSet.Bind(this.BtnCopyQQ).For(v => v.interactable).To(vm => vm.BtnCopyQQ.Interactable.Value);
			this.bindingSet.Bind(this.BtnCopyQQ).For(v => v.onClick).To(vm => vm.BtnCopyQQ.OnBtn);
			this.bindingSet.Bind(this.BtnSet).For(v => v.onClick).To(vm => vm.BtnSet.OnBtn);
			this.bindingSet.Bind(this.TxtInviterName).For(v => v.text).To(vm => vm.UserName.Value);
			this.bindingSet.Bind(this.TxtWechat).For(v => v.text).To(vm => vm.TxtWechat.Value);
			this.bindingSet.Bind(this.TxtQQ).For(v => v.text).To(vm => vm.TxtQQ.Value);
			this.bindingSet.Bind(this.HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			this.bindingSet.Bind(this.TxtToday).For(v => v.text).To(vm => vm.TxtToday.Value);
			this.bindingSet.Bind(this.TxtTotal).For(v => v.text).To(vm => vm.TxtTotal.Value);
			this.bindingSet.Bind(this.TributeSet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTribute.Value);
			this.bindingSet.Bind(this.BtnSet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtn.Value);
			this.bindingSet.Bind(this.TxtTodayLable).For(v => v.text).To(vm => vm.TxtTodayLable.Value);
			this.bindingSet.Bind(this.BtnSwitch).For(v => v.onClick).To(vm => vm.BtnSwitch.OnBtn);
			this.bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData)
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
			TxtTitle = null;
			BtnClose = null;
			HeadIcon = null;
			TxtInviterName = null;
			BtnCopyWeChat = null;
			TxtWechat = null;
			BtnCopyQQ = null;
			TxtQQ = null;
			BtnSet = null;
			TributeSet = null;
			TxtTodayLable = null;
			TxtToday = null;
			TxtTotal = null;
			BtnSwitch = null;
			mData = null;
		}
		
		public UiInviterInfoData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiInviterInfoData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiInviterInfoData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
