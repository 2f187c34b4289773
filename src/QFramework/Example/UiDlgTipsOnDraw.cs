/*
 * Confirms a lucky wheel draw that costs points. ShowUi stores the cost, opens the panel and
 * writes the cost into the tip. The get button closes the popup, then either shows a toast for too
 * few points or starts the draw on the VmLuckyWheelJewel view model. The panel binds its number
 * label and two buttons to this view model.
 */
using DG.Tweening;
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using CL;

namespace QFramework.Example
{
	public class VmDlgTipsOnDraw : VmBase
	{
		public VmString TxtTips = new VmString ();
		public VmBtn BtnClose = new VmBtn ();
		public VmBtn BtnGet = new VmBtn();
		/// <summary>
		/// The cost set by ShowUi, which BtnGet later compares against the user's points; it stays
		/// 0 until ShowUi runs.
		/// </summary>
		int need_point;

		public VmDlgTipsOnDraw()
		{
			BtnClose.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};

			BtnGet.DelOnBtn = () => 
			{
				// Re-enables the button before anything else, so it stays clickable whichever
				// branch follows.
				BtnGet.SetEnable(true);
				BlackBg.Pop();
				// The popup is already popped here; for example, with need_point 50 and user_point
				// 30 only the "积分不足" toast appears and no draw starts. Equal values do start the
				// draw.
				if(need_point > DataMng.mInfoJewelDraw.data.user_point)
				{
					Singleton<UiCenter>.Instance.ShowToast("积分不足");
					return;
				}
				VmCenter.GetVm<VmLuckyWheelJewel>().StartDraw();
			};
		}

		public void ShowUi(int integrals)
		{
			need_point = integrals;
			// The cost must be stored before the push, since the button handler reads it later.
			BlackBg.Push<UiDlgTipsOnDraw>(UILevel.PopUI, null, UILevel.PopUI);
			// Uses rich-text color tags and a newline; for example, 50 shows as the coloured
			// number 50 followed by the second line.
			TxtTips.Value = string.Format("即将消耗<color=#FC351B>{0}</color>分开启\n初级大转盘", (integrals));
		}
	}

	public class UiDlgTipsOnDrawData : UIPanelData
	{
		public UiDlgTipsOnDrawData()
		{
		}
	}

	public class UiDlgTipsOnDraw : UIPanel
	{
		public const string Name = "UiDlgTipsOnDraw";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Text TxtGetNum;
		[SerializeField]
		public Button BtnGet;

		private BindingSet<UiDlgTipsOnDraw, VmDlgTipsOnDraw> bindingSet;
	
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgTipsOnDrawData ?? new UiDlgTipsOnDrawData();
			bindingSet = this.CreateBindingSet<UiDlgTipsOnDraw, VmDlgTipsOnDraw> (VmCenter.GetVm<VmDlgTipsOnDraw> ());
			// TxtGetNum shows the tip text; this is the only label bound on this panel.
			bindingSet.Bind(TxtGetNum).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>vm.BtnGet.OnBtn);
			// The view model's Interactable value controls whether the get button can be clicked.
			bindingSet.Bind(BtnGet).For (v => v.interactable).To (vm => vm.BtnGet.Interactable.Value);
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
			BtnClose = null;
			Icon = null;
			TxtGetNum = null;
			BtnGet = null;
			// Clearing goes through the setter, so mUIData is nulled as well.
			mData = null;
		}
		
		public UiDlgTipsOnDrawData Data
		{
			get
			{
				return mData;
			}
		}

		UiDlgTipsOnDrawData mData
		{
			get
			{
				// Lazily creates the data, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiDlgTipsOnDrawData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		UiDlgTipsOnDrawData mPrivateData = null;
	}
}
