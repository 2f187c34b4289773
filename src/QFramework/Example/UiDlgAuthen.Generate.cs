/*
 * Connects an authentication dialog panel to its view model through data binding. VmDlgAuthen
 * holds the button and input-text view models; clicking commit sends the current name and code to
 * WebCenter.Instance.AsyncUserNameCheck, and ShowUi pushes the panel through BlackBg. In OnInit
 * the panel fetches the view model from VmCenter, binds the commit button's click and interactable
 * state and both input fields, and then builds the binding set.
 */
using Framework.Audio;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
#region VmDlgAuthen
	public class VmDlgAuthen: VmBase 
	{
		//属性
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnCommit = new VmBtn();
		public VmString TxtInputName = new VmString("");
		public VmString TxtInputCode = new VmString("");

		//自定义代码
		public VmDlgAuthen()
		{
			// The lambda reads TxtInputName.Value and TxtInputCode.Value at click time, so it
			// sends whatever the two-way bindings last wrote, not the empty strings set at
			// construction. The BtnCommit view model itself is also passed to the check.
			BtnCommit.DelOnBtn = () =>
			{
				Debug.LogError("111----实名认证");
				WebCenter.Instance.AsyncUserNameCheck(BtnCommit, TxtInputName.Value, TxtInputCode.Value);
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiDlgAuthen>();
		}
	}

#endregion

	public class UiDlgAuthenData : UIPanelData
	{
	}
	public class UiDlgAuthen : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiDlgAuthen, VmDlgAuthen> bindingSet;
		public const string Name = "UiDlgAuthen";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public InputField InputFieldName;
		[SerializeField]
		public InputField InputFieldCode;
		[SerializeField]
		public Button BtnCommit;

		#endregion

		#region Event

		private UiDlgAuthenData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgAuthenData ?? new UiDlgAuthenData();
			//绑定作用域为UI节点层级
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgAuthen>());
			//绑定:vm.BtnCommit.OnClick Event
			bindingSet.Bind(BtnCommit).For(v => v.onClick).To(vm => vm.BtnCommit.OnBtn);
			//绑定:vm.BtnCommit.Interactable.Value To Button Interactable
			bindingSet.Bind(BtnCommit).For(v => v.interactable).To(vm => vm.BtnCommit.Interactable.Value);
			// For with text and onEndEdit plus TwoWay pushes view model changes into the field,
			// and copies the field text back only when editing ends. Text still being typed is
			// therefore not yet in TxtInputName.Value.
			bindingSet.Bind(InputFieldName).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputName.Value).TwoWay();
			bindingSet.Bind(InputFieldCode).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputCode.Value).TwoWay();
			// Build applies the binds declared above, so it must come after them.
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
			TxtTitle = null;
			BtnClose = null;
			TxtTips = null;
			InputFieldName = null;
			InputFieldCode = null;
			BtnCommit = null;
			mData = null;
		}
		
        public UiDlgAuthenData Data
        {
            get
            {
                return mData;
            }
        }
		
		private UiDlgAuthenData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDlgAuthenData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
}
