/*
 * Shows a tip popup whose text comes from the jewel draw info held in DataMng. The view model
 * opens the panel through BlackBg.Push and fills TxtTips, and its close button pops the panel
 * again. The panel only binds the tip label and the close button to that view model.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmDlgTipsInfoDraw : VmBase
	{
		public VmString TxtTips = new VmString ();
		public VmBtn BtnClose = new VmBtn ();

		public VmDlgTipsInfoDraw()
		{
			// Closing just pops the top BlackBg entry; there is no other cleanup.
			BtnClose.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};
		}

		public void ShowUi()
		{
			// The panel is pushed first and the text is set afterwards; the label receives it
			// through its binding to TxtTips.
			BlackBg.Push<UiDlgTipsInfoDraw>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = DataMng.mInfoJewelDraw.data.point_str;
		}
	}

	public class UiDlgTipsInfoDrawData : UIPanelData
	{
		public UiDlgTipsInfoDrawData()
		{
		}
	}

	public class UiDlgTipsInfoDraw : UIPanel
	{
		public const string Name = "UiDlgTipsInfoDraw";
		public Text TxtTips;
		public Button BtnClose;
		BindingSet<UiDlgTipsInfoDraw, VmDlgTipsInfoDraw> bindingSet;
	
		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mismatched uiData falls back to a fresh data object.
			mData = uiData as UiDlgTipsInfoDrawData ?? new UiDlgTipsInfoDrawData();
			bindingSet = this.CreateBindingSet<UiDlgTipsInfoDraw, VmDlgTipsInfoDraw> (VmCenter.GetVm<VmDlgTipsInfoDraw> ());
			bindingSet.Bind(TxtTips).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bindingSet.Build ();
		}
		
		//打开界面时passdata 就是UIManager.OpenUI时传入的UIData,可以为null
		protected override void OnOpen(IUIData uiData = null)
		{
		}

		//界面打开动画结束时调用
		protected override void OnShow()
		{
		}
		
		//界面关闭时调用
		protected override void OnHide()
		{
		}
		
		//界面关闭时调用
		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{			
			// Only the data is cleared here; TxtTips and BtnClose stay assigned.
			mData = null;
		}
		
		public UiDlgTipsInfoDrawData Data
		{
			get
			{
				return mData;
			}
		}

		UiDlgTipsInfoDrawData mData
		{
			get
			{
				// Lazily creates the data, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiDlgTipsInfoDrawData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		UiDlgTipsInfoDrawData mPrivateData = null;
	}
}
