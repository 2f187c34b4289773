/*
 * Decides whether to show a prosperity milestone tip and which milestone index the user has
 * reached. Show reads the threshold list from the global params, clamps the saved index into
 * range, scans the thresholds up to that index and, on the first match, pushes the panel, writes
 * the tip and lowers the saved index. Both buttons only pop the panel. The panel binds the middle
 * label and the two buttons to this view model.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
	public class VmDlgTipsOnProspectAdd : VmBase
	{
		public VmString TxtTips = new VmString ();
		public VmBtn BtnOK = new VmBtn ();
		public VmBtn BtnClose = new VmBtn ();

		public VmDlgTipsOnProspectAdd()
		{
			// OK and close behave the same and only pop the panel.
			BtnClose.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};

			BtnOK.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};
		}

		public void Show()
		{
			List<int> list = DataMng.mGlobalParams.data.LisTipsLuckDraw;
			// The remainder of prosperity against the first threshold; with Prosperity 250 and
			// list[0] 100 this is 50.
			int need_point = (int)(DataMng.mUserData.Prosperity % list[0]);
			// Clamps a saved index that lies past the list end to the last index and saves it, so
			// list[i] in the loop stays in range.
			if (list.Count <= MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw) {
				MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw = list.Count - 1;
				CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
			}
			// Scans from index 0 up to the saved index. For example, with list [100, 80, 50],
			// index 2 and need_point 50, only i 2 matches, so the saved index drops to 1 and the
			// next call with the same prosperity finds no match.
			for (var i = 0; i <= MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw; i++)
			{
				if (need_point >= list[i])
				{
					BlackBg.Push<UiDlgTipsOnProspectAdd>(UILevel.PopUI, null, UILevel.PopUI);
					// Prosperity minus the remainder plus list[0] is the next multiple of list[0];
					// 250 with a step of 100 shows 300.
					TxtTips.Value = string.Format("繁荣度到达<color=#ff0000FF>{0}</color>\n",
						(DataMng.mUserData.Prosperity - need_point + list[0])) + string.Format("可获得一种小吃");
					// At index 0 the saved index is left unchanged, so a match there can open the
					// tip again on later calls.
					if (i == 0)
					{
						break;
					}

					// Lowers the saved index by one and saves it, which narrows the range scanned
					// on later calls.
					MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw = i - 1;
					CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
					break;
				}
			}
		}
	}

	public class UiDlgTipsOnProspectAddData : UIPanelData
	{
		public UiDlgTipsOnProspectAddData()
		{
		}
	}

	public class UiDlgTipsOnProspectAdd : UIPanel
	{
		public const string Name = "UiDlgTipsOnProspectAdd";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTipsMiddle;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public Text TxtTipsUnder;
	
		private BindingSet<UiDlgTipsOnProspectAdd, VmDlgTipsOnProspectAdd> bindingSet;
	
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgTipsOnProspectAddData ?? new UiDlgTipsOnProspectAddData();
			bindingSet = this.CreateBindingSet<UiDlgTipsOnProspectAdd, VmDlgTipsOnProspectAdd> (VmCenter.GetVm<VmDlgTipsOnProspectAdd> ());
			// Only the middle label is bound; TxtTipsUnder keeps whatever the prefab has.
			bindingSet.Bind(TxtTipsMiddle).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bindingSet.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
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
			BtnClose = null;
			TxtTipsMiddle = null;
			BtnOK = null;
			TxtTipsUnder = null;
			// Goes through the setter, so mUIData is cleared too.
			mData = null;
		}
		
		public UiDlgTipsOnProspectAddData Data
		{
			get
			{
				return mData;
			}
		}

		UiDlgTipsOnProspectAddData mData
		{
			get
			{
				// Lazily creates the data, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiDlgTipsOnProspectAddData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		UiDlgTipsOnProspectAddData mPrivateData = null;
	}
}
