/*
 * Tip popup shown for a takeout reward, bound to the shared VmTakeOutTip. OnInit binds the close
 * and watch buttons' clicks, the watch button's interactable state, the tip text and the icon's
 * sprite name, then builds the set. The widget fields are public, so Unity serializes them without
 * SerializeField.
 */
using UnityEngine.UI;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Commands;
using CL;
namespace QFramework.Example
{
	public class UiTakeOutTipData : UIPanelData
	{
	}
	public class UiTakeOutTip : UIPanel
	{
		private BindingSet<UiTakeOutTip, VmTakeOutTip> bindingSet;

		#region 自动化
        public const string Name = "UiTakeOutTip";
		public Button BtnClose;
		public Button BtnWatch;
		public Text TxtTip;
		/// <summary>
		/// Its sprite is chosen by name through the SpriteName binding below.
		/// </summary>
		public AsyncSpriteLoader Icon;

		private UiTakeOutTipData mPrivateData = null;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTakeOutTipData ?? new UiTakeOutTipData();
			bindingSet = this.CreateBindingSet<UiTakeOutTip, VmTakeOutTip>(VmCenter.GetVm<VmTakeOutTip>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			// The icon shown follows the view model's Icon string.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Build();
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
			// Only the data is cleared here; the widget fields keep their references.
			mData = null;
		}
		
		public UiTakeOutTipData Data
		{
			get{ return mData; }
		}
		
		UiTakeOutTipData mData
		{
			// Creates the data lazily, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiTakeOutTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
        #endregion
		
	}
}
