/*
 * Social management panel that binds a settings button and a friend-visibility toggle to the
 * shared VmSocialMgr. The toggle is two-way, so user changes flow into BAgree and view-model
 * changes flow back to the toggle. When the panel hides, it asks the view model to push any
 * visibility change to the server.
 */
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Commands;
namespace QFramework.Example
{
	/// <summary>
	/// Adds no fields to UIPanelData and exists only as this panel's typed data.
	/// </summary>
	public class UiSocialMgrData : UIPanelData
	{
	}
	public class UiSocialMgr : UIPanel
	{
		private BindingSet<UiSocialMgr, VmSocialMgr> bsSocial;

		#region 自动化
        public const string Name = "UiSocialMgr";
		[SerializeField] public Button BtnBack;
		[SerializeField] public Button BtnSocialSetting;
		[SerializeField] public Toggle FriendToggle;

		private UiSocialMgrData mPrivateData = null;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSocialMgrData ?? new UiSocialMgrData();
			bsSocial = this.CreateBindingSet<UiSocialMgr, VmSocialMgr>(VmCenter.GetVm<VmSocialMgr>());
			bsSocial.Bind(BtnSocialSetting).For(v => v.interactable).To(vm => vm.BtnSocialSetting.Interactable.Value);
			bsSocial.Bind(BtnSocialSetting).For(v => v.onClick).To(vm => vm.BtnSocialSetting.OnBtn);
			// Uses two-way binding, so onValueChanged writes the toggle state into BAgree.
			bsSocial.Bind(FriendToggle).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.BAgree.Value);
			bsSocial.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
        
		}
		
		protected override void OnShow()
		{
        
		}
		
		protected override void OnHide()
		{
			// Sends the visibility preference once on hide rather than on every toggle change.
			VmCenter.GetVm<VmSocialMgr>().HideSocialMng();
		}

        protected override void OnClose()
        {
        }

		protected override void ClearUIComponents()
		{
			BtnBack = null;
			BtnSocialSetting = null;
			FriendToggle = null;
			mData = null;
		}
		
		public UiSocialMgrData Data
		{
			get{ return mData; }
		}
		
		UiSocialMgrData mData
		{
			// Creates the data lazily, so Data stays non-null even after ClearUIComponents.
			get { return mPrivateData ?? (mPrivateData = new UiSocialMgrData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
        #endregion
		
	}
}
