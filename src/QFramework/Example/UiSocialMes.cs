/*
 * Edits the user's WeChat and QQ contact values as a view over VmSocialMes. Both input fields bind
 * in two directions, and the save click runs the view model's save handler, which checks those two
 * values and submits them.
 */
using System;
using QFramework;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSocialMesData : UIPanelData
	{
	}
	public class UiSocialMes : UIPanel
	{
		BindingSet<UiSocialMes, VmSocialMes> bsSocialMes;
		public const string Name = "UiSocialMes";
		[UnityEngine.SerializeField]
		public Button  BtnBack;
		[UnityEngine.SerializeField]
		public InputField  InputWechatField;
		[UnityEngine.SerializeField]
		public Text       TxtWechat;
		[UnityEngine.SerializeField]
		public InputField  InputQQField;
		[UnityEngine.SerializeField]
		public Text       TxtQQ;
		[UnityEngine.SerializeField]
		public Button     BtnSave;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSocialMesData ?? new UiSocialMesData();
			bsSocialMes = this.CreateBindingSet<UiSocialMes,VmSocialMes>(VmCenter.GetVm<VmSocialMes>());
			// With onEndEdit as the update trigger, the view model receives the typed text once
			// editing ends, while values written to TxtWeChatId, such as those from
			// VmSocialMes.UpdateVm, flow back into the field.
			bsSocialMes.Bind(InputWechatField).For(v=>v.text,v=>v.onEndEdit).To(vm=>vm.TxtWeChatId.Value);
			bsSocialMes.Bind(InputQQField).For(v=>v.text,v=>v.onEndEdit).To(vm=>vm.TxtQqId.Value);
			// The click calls BtnSave.OnBtn, which runs the DelOnBtn handler that the VmSocialMes
			// constructor assigns.
			bsSocialMes.Bind(BtnSave).For(v=>v.onClick).To(vm=>(Action)vm.BtnSave.OnBtn);
			bsSocialMes.Build();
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

		/// <summary>
		/// Setting mData to null goes through the setter, so mUIData is cleared too.
		/// </summary>
		protected override void ClearUIComponents()
		{
			BtnBack = null;
			InputWechatField = null;
			TxtWechat = null;
			InputQQField = null;
			TxtQQ = null;
			BtnSave = null;
			mData = null;
		}
		
		public UiSocialMesData Data
		{
			get
			{
				return mData;
			}
		}
		private UiSocialMesData mPrivateData=null;
		private UiSocialMesData mData
        {
			get
            {
				return mPrivateData ?? (mPrivateData = new UiSocialMesData());
            }
            set
            {
				mUIData = value;
				mPrivateData = value;
            }
        }
    }
}
