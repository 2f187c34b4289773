using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Interactivity;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiExlporeContinueData : UIPanelData
	{
	}
	public partial class UiExlporeContinue : UIPanel
    {
        public Button BtnOK;

        #region Loxodon
        private BindingSet<UiExlporeContinue, VmExlporeContinue> bindingSet;

        public const string Name = "UiExlporeContinue";

        private UiExlporeContinueData mPrivateData = null;

        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiExlporeContinueData ?? new UiExlporeContinueData();
            bindingSet = this.CreateBindingSet<UiExlporeContinue, VmExlporeContinue>(VmCenter.GetVm<VmExlporeContinue>());
                        bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm=>vm.BtnOk.OnBtn);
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
            
            mData = null;
        }
        
        public UiExlporeContinueData Data
        {
		    get{ return mData; }
        }
        
        UiExlporeContinueData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeContinueData());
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
