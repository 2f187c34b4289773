/*
 * Shows the result of a shop purchase. OnInit binds two buttons, a sprite loader and two labels to
 * the shared VmShopBuySucceed taken from VmCenter, so the view only mirrors that view model. The
 * view model's ShopBuySucceed pushes the values, and button clicks go to its handlers, which hide
 * this panel. Panel data lives in one private field that mData creates on first read and, when
 * set, also copies into the inherited mUIData.
 */
using QFramework.Example;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using QF;
using UnityEngine;

namespace QFramework.Example
{
    public class UiShopBuySucceed : UIPanel
    {
        public const string Name = "UiShopBuySucceed";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Text TxtBuyName;
        [SerializeField]
        public Text TxtBuyTip;
        [SerializeField]
        public Button BtnOk;

        public CL.AsyncSpriteLoader IconBuy;

        /// <summary>
        /// Backing store for mData; it is null until mData is read or assigned, and
        /// ClearUIComponents sets it back to null.
        /// </summary>
        private UiShopBuySucceedData mPrivateData = null;
        BindingSet<UiShopBuySucceed, VmShopBuySucceed> bindingSet;

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing or wrongly typed uiData falls back to a fresh data object.
            mData = uiData as UiShopBuySucceedData ?? new UiShopBuySucceedData();

            bindingSet = this.CreateBindingSet<UiShopBuySucceed, VmShopBuySucceed>(VmCenter.GetVm<VmShopBuySucceed>());
            bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            // The loader takes a sprite name, and the view model fills it with the item's name.
            bindingSet.Bind(IconBuy).For(v => v.SpriteName).To(vm => vm.IconBuy.Value);
            bindingSet.Bind(TxtBuyName).For(v => v.text).To(vm => vm.TxtBuyName.Value);
            bindingSet.Bind(TxtBuyTip).For(v => v.text).To(vm => vm.TxtBuyTip.Value);

            bindingSet.Build();


            // Gives the data object a reference back to this panel.
            mData.UiShopBuySucceedView = this;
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
            TxtBuyName = null;
            TxtBuyTip = null;
            BtnOk = null;
            
            // 注意: 在生成代码这里需要把UI组件置空
            mData = null;
        }

        public UiShopBuySucceedData Data
        {
            get
            {
                return mData;
            }
        }

        UiShopBuySucceedData mData
        {
            get
            {
                // Creates the data object on first read, so Data never returns null.
                return mPrivateData ?? (mPrivateData = new UiShopBuySucceedData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
	}
}
