using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class UiBoothUpLevelData : UIPanelData
	{
		public UiBoothUpLevelData()
		{
		}
	}

	public class UiBoothUpLevel : UIPanel
	{
		public const string Name = "UiBoothUpLevel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public CL.AsyncSpriteLoader TypeIcon;
		[SerializeField]
		public CL.AsyncSpriteLoader TypeName;
		[SerializeField]
		public CL.AsyncSpriteLoader Star01;
		[SerializeField]
		public CL.AsyncSpriteLoader Star02;
		[SerializeField]
		public CL.AsyncSpriteLoader Star03;
		[SerializeField]
		public CL.AsyncSpriteLoader Star04;
		[SerializeField]
		public CL.AsyncSpriteLoader Star05;
		[SerializeField]
		public UnityEngine.UI.Image Bar;
		[SerializeField]
		public UnityEngine.UI.Text TxtCurLevel;
		[SerializeField]
		public UnityEngine.UI.Text TxtNextLevel;
		[SerializeField]
		public UnityEngine.UI.Text TxtPrice;
		[SerializeField]
		public UnityEngine.UI.Text TxtPeopelNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtSpeed;
		[SerializeField]
		public UnityEngine.UI.Text TxtNeedPrice;
        public ButtonScal BtnEx;
        public UnityEngine.UI.Text TxtUpTip;

        Loxodon.Framework.Binding.Builder.BindingSet<UiBoothUpLevel, VmBoothUpLevel> bindingSet;
        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBoothUpLevelData ?? new UiBoothUpLevelData();
            bindingSet = this.CreateBindingSet<UiBoothUpLevel, VmBoothUpLevel>(VmCenter.GetVm<VmBoothUpLevel>());

            bindingSet.Bind(TxtCurLevel).For(v => v.text).To(vm => vm.TxtCurLevel.Value);
            bindingSet.Bind(TxtNextLevel).For(v => v.text).To(vm => vm.TxtNextLevel.Value);
            bindingSet.Bind(TxtUpTip).For(v => v.text).To(vm => vm.TxtUpTip.Value);
            bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(TxtPeopelNum).For(v => v.text).To(vm => vm.TxtPeopelNum.Value);
            bindingSet.Bind(TxtSpeed).For(v => v.text).To(vm => vm.TxtSpeed.Value);
            bindingSet.Bind(TxtNeedPrice).For(v => v.text).To(vm => vm.TxtNeedPrice.Value);
            bindingSet.Bind(Star01).For(v => v.SpriteName).To(vm => vm.UrlStar01.Value);
            bindingSet.Bind(Star02).For(v => v.SpriteName).To(vm => vm.UrlStar02.Value);
            bindingSet.Bind(Star03).For(v => v.SpriteName).To(vm => vm.UrlStar03.Value);
            bindingSet.Bind(Star04).For(v => v.SpriteName).To(vm => vm.UrlStar04.Value);
            bindingSet.Bind(Star05).For(v => v.SpriteName).To(vm => vm.UrlStar05.Value);
            bindingSet.Bind(TypeIcon).For(v => v.SpriteName).To(vm => vm.UrlTypeIcon.Value);
            bindingSet.Bind(TypeName).For(v => v.SpriteName).To(vm => vm.UrlTypeName.Value);
            bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.BarPercent.Value);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnEx).For(v => v.onClick).To(vm => vm.BtnUpLevel.OnBtn);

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
		}		protected override void ClearUIComponents()
		{	
			BtnClose = null;	
			TypeIcon = null;	
			TypeName = null;	
			Star01 = null;	
			Star02 = null;	
			Star03 = null;	
			Star04 = null;	
			Star05 = null;	
			Bar = null;	
			TxtCurLevel = null;	
			TxtNextLevel = null;	
			TxtPrice = null;	
			TxtPeopelNum = null;	
			TxtSpeed = null;	
			TxtNeedPrice = null;	
			mData = null;
		}
		public UiBoothUpLevelData Data
		{
			get
			{ 
				return mData;	
			}
		}

		UiBoothUpLevelData mPrivateData = null;

		UiBoothUpLevelData mData 
		{ 
			get
			{ 
				return mPrivateData ?? (mPrivateData = new UiBoothUpLevelData ()); 
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
