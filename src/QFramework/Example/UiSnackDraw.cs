/*
 * Presents the draw popup as a view over the VmSnackDraw instance obtained from VmCenter. OnInit
 * builds one binding set that wires button clicks, interactable and active flags, the three texts
 * and the item list to view-model properties, so the content comes from the view model rather than
 * from this class. OnOpen overwrites the user's IndexTipsLuckDraw with int.MaxValue and saves it.
 * The private mData property keeps the panel data and the base mUIData in step.
 */
using System;
using QFramework;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using UnityEngine.UI;
using CL;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

namespace QFramework.Example
{
    public class UiSnackDraw : UIPanel
    {
		public GameObject ShowMask;
		public CUiList   mList;
		BindingSet<UiSnackDraw, VmSnackDraw> bindingSet;
		public const string Name = "UiSnackDraw";
			[SerializeField]
public TextMeshProUGUI TxtTitle;
		[SerializeField]
public Button    BtnClose;
		[SerializeField]
public UiItemSnackDraw Item01;
		[SerializeField]
public UiItemSnackDraw Item02;
		[SerializeField]
public UiItemSnackDraw Item03;
		[SerializeField]
public UiItemSnackDraw Item04;
		[SerializeField]
public UiItemSnackDraw Item05;
		[SerializeField]
public UiItemSnackDraw Item06;
		[SerializeField]
public UiItemSnackDraw Item07;
		[SerializeField]
public Button BtnCompound;
		[SerializeField]
public Text TxtTip;
		[SerializeField]
public Button BtnGo2Staple;
		[SerializeField]
public TextMeshProUGUI BtnTxt;

		/// <summary>
		/// When uiData is missing or of another type, an empty UiSnackDrawData is used instead, so
		/// mData is never null here; the binding set is kept in a field so it lives as long as the
		/// panel.
		/// </summary>
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSnackDrawData ?? new UiSnackDrawData();
			bindingSet=this.CreateBindingSet<UiSnackDraw,VmSnackDraw>(VmCenter.GetVm<VmSnackDraw>());
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>(Action)vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnCompound).For(v=>v.interactable).To(vm=>vm.BtnCompound.Interactable.Value);
			bindingSet.Bind(BtnCompound).For(v=>v.onClick).To(vm=>(Action)vm.BtnCompound.OnBtn);
			bindingSet.Bind(mList).For(v=>v.ListVm).To(vm=>vm.mList.Value);
			// The mask's active state follows the view model, so VmSnackDrawGet hides this mask by
			// setting ShowMask to false when a result popup opens.
			bindingSet.Bind(ShowMask.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowMask.Value);
		
			bindingSet.Bind(TxtTitle).For(v=>v.text).To(vm=>vm.TxtTitle.Value);
			bindingSet.Bind(TxtTip).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bindingSet.Bind(BtnTxt).For(v=>v.text).To(vm=>vm.BtnTxt.Value);
			bindingSet.Bind(BtnGo2Staple).For(v=>v.onClick).To(vm=>(Action)vm.BtnSwitch.OnBtn);
			// The switch button is hidden and disabled separately: active comes from
			// BtnSwitch.active, which VmSnackDraw.ShowUi sets, and interactable comes from
			// BtnSwitch.Interactable.
			bindingSet.Bind(BtnGo2Staple.gameObject).For(v=>v.activeSelf).To(vm=>vm.BtnSwitch.active.Value);
			bindingSet.Bind(BtnGo2Staple).For(v=>v.interactable).To(vm=>vm.BtnSwitch.Interactable.Value);
			// The close button appears only while ShowBtnClose is true, which ShowUi sets from
			// whether rand_num is above zero.
			bindingSet.Bind(BtnClose.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnClose.Value);
			bindingSet.Build();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
			// Runs on each open: IndexTipsLuckDraw is written and the user info saved at once,
			// before the sale event that is sent only when IsGreenHand is true.
			DataMng.Instance.mUserInfo.IndexTipsLuckDraw = int.MaxValue;
			CL.DataBase.Save(DataMng.Instance.mUserInfo);
			if (DataMng.Instance.IsGreenHand())
			{
				TypeEventSystem.Send(new EventOnSaleOpen(){show=true});
			}
		}
		protected override void OnShow()
		{

		}
		protected override void OnHide()
		{
			base.OnHide();
		}
		protected override void OnClose()
		{
		}

		/// <summary>
		/// Setting mData to null goes through its setter, so mUIData is cleared as well.
		/// </summary>
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			Item01 = null;
			Item02 = null;
			Item03 = null;
			Item04 = null;
			Item05 = null;
			Item06 = null;
			Item07 = null;
			BtnCompound = null;
			TxtTip = null;
			BtnGo2Staple = null;
			BtnTxt = null;
			mData = null;
		}
		
		public UiSnackDrawData Data
		{
			get
			{
				return mData;
			}
		}
		private UiSnackDrawData mPrivateData=null;
		/// <summary>
		/// Reading creates an empty UiSnackDrawData on demand, so Data never returns null, even
		/// after ClearUIComponents; that lazy instance goes only into mPrivateData, not mUIData,
		/// because the getter bypasses the setter.
		/// </summary>
		private UiSnackDrawData mData
        {
			get
            {
				return mPrivateData ?? (mPrivateData = new UiSnackDrawData());
            }
            set
            {
				mUIData = value;
				mPrivateData = value;
            }
        }
    }
}
