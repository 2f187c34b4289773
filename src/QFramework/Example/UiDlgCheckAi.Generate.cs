/*
 * Defines a check dialog whose close button pops through BlackBg and whose slider drags a puzzle
 * image sideways. VmDlgCheckAi holds the close button's view model. The panel binds that button's
 * click to it in OnInit, then listens to the slider and moves ImgPuzzle to follow the slider
 * handle.
 */
using Framework.Audio;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
#region VmDlgCheckAi
	public class VmDlgCheckAi: VmBase 
	{
		//属性
		public VmBtn BtnClose = new VmBtn();
		
		//自定义代码
		public VmDlgCheckAi()
		{
			//绑定点击处理
			BtnClose.DelOnBtn = () =>
			{
				// Runs on a close click through the OnBtn binding set up in UiDlgCheckAi.OnInit.
				BlackBg.Pop();
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiDlgCheckAi>();
		}
	}
#endregion

	public class UiDlgCheckAiData : UIPanelData
	{
	}
	public class UiDlgCheckAi : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiDlgCheckAi, VmDlgCheckAi> bindingSet;
		public const string Name = "UiDlgCheckAi";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Slider Slider;
		[SerializeField]
		public Image ImgContent;
		[SerializeField]
		public Image ImgPuzzle;

		#endregion

		#region Event

		private UiDlgCheckAiData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgCheckAiData ?? new UiDlgCheckAiData();
			//绑定作用域为UI节点层级
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgCheckAi>());
			//绑定:vm.BtnClose.OnClick Event
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Build();

			// The slider value itself is ignored; the puzzle follows the handle graphic instead.
			// For example, a handle that maps to 120 on the parent's x axis puts ImgPuzzle at
			// local x 120, whatever the slider's min and max are.
			Slider.onValueChanged.AddListener((val) => {
				// The handle's world position is converted into the piece's parent space and
				// then applied as the piece's local x.
				ImgPuzzle.LocalPositionX(ImgPuzzle.transform.parent.InverseTransformPoint(Slider.handleRect.position).x);
			});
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
			Slider = null;
			ImgContent = null;
			ImgPuzzle = null;
			mData = null;
		}
		
        public UiDlgCheckAiData Data
        {
            get
            {
                return mData;
            }
        }
		
		private UiDlgCheckAiData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDlgCheckAiData());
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
