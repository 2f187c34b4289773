/*
 * Shows the extended shop with two tabs: a shop list, and a material view with kind, level and
 * staple lists. OnInit binds the lists, the tab toggles, the two tab roots and the empty-state
 * flag to the shared VmShopExternView. The level arrows are wired here directly and page the level
 * list's scroll view. Selecting a tab flips the view model's isShop and isMaterial, which show or
 * hide GoShop and GoMaterial, and OnShow resets to the shop tab on each show. Panel data lives in
 * one lazily created field that is mirrored into the inherited mUIData.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework.Example;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
    public class UiShopExternView : UIPanel
    {
        public const string Name = "UiShopExternView";

        [SerializeField]
        public CL.CUiList ScrollView;

        private UiShopExternViewData mPrivateData = null;
        public Toggle TogShop;
        public Toggle TogMaterial;
        public GameObject GoShop;
        public GameObject GoMaterial;
        public TextMeshProUGUI TxtShop;
        public TextMeshProUGUI TxtMaterial;
        public CL.CUiList StapleKindList;
        public CL.CUiList StapleLevelList;
        public CL.CUiList ShopStapleList;
        public Button BtnLvLeft;
        public Button BtnLvRight;

        /// <summary>
        /// The getter always returns false; the real state is GoNoData's active flag, so this
        /// property is only useful as a binding target.
        /// </summary>
        public bool ShowNoData
        {
            get
            {
                return false;
            }
            set
            {
                // Setting true while GoNoData is already active hides it and shows it again 0.1 s
                // later, so it goes through a fresh activation instead of staying unchanged.
                if(value && value == GoNoData.activeSelf)
                {
                    GoNoData.SetActive(false);
                    // Invoke finds the method by its name string, so renaming ShowGoNoData stops
                    // the delayed re-show without a compile error.
                    Invoke("ShowGoNoData",0.1f);
                    return;
                }
                GoNoData.SetActive(value);
            }
        }

        private void ShowGoNoData()
        {
            GoNoData.SetActive(true);
        }
        public GameObject GoNoData;

        BindingSet<UiShopExternView, VmShopExternView> bindingSet;
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiShopExternViewData ?? new UiShopExternViewData();

            bindingSet = this.CreateBindingSet<UiShopExternView, VmShopExternView>(VmCenter.GetVm<VmShopExternView>());
            bindingSet.Bind(ScrollView).For(v => v.ListVm).To(vm=>vm.mList.Value);
            bindingSet.Bind(StapleKindList).For(v => v.ListVm).To(vm=>vm.mKindList.Value);
            bindingSet.Bind(StapleLevelList).For(v => v.ListVm).To(vm=>vm.mLevelList.Value);
            bindingSet.Bind(ShopStapleList).For(v => v.ListVm).To(vm=>vm.mStapleList.Value);

            bindingSet.Bind(TogShop).For(v => v.onValueChanged).To<bool>(vm => vm.TogShop.OnTog);
            // This second binding on the toggle syncs isOn both ways with the view model's
            // Interactable value, in addition to forwarding onValueChanged to OnTog.
            bindingSet.Bind(TogShop).For(v=>v.isOn,t=>t.onValueChanged).To(vm => vm.TogShop.Interactable.Value).TwoWay();
            bindingSet.Bind(TogMaterial).For(v => v.onValueChanged).To<bool>(vm => vm.TogMaterial.OnTog);
            bindingSet.Bind(TogMaterial).For(v => v.isOn, t => t.onValueChanged).To(vm => vm.TogMaterial.Interactable.Value).TwoWay();
            bindingSet.Bind(GoShop.gameObject).For(v => v.activeSelf).To(vm => vm.isShop.Value);
            bindingSet.Bind(GoMaterial.gameObject).For(v => v.activeSelf).To(vm => vm.isMaterial.Value);

            // Binds the panel itself, so the view model's ShowNoData drives the setter above.
            bindingSet.Bind(this).For(v => v.ShowNoData).To(vm => vm.ShowNoData.Value);

            bindingSet.Build();

            BtnLvLeft.onClick.AddListener(()=> {
                // Each click moves by one viewport width. Normalized position spans content width
                // minus viewport width, so with content 1000 and viewport 250 the step is 250/750
                // ≈ 0.33. The result is then clamped at 0.
                float width = StapleLevelList.mScrollRect.viewport.rect.width;
                float delta = StapleLevelList.mScrollRect.content.sizeDelta.x - StapleLevelList.mScrollRect.viewport.rect.width;
                float norPos = width / delta;

                StapleLevelList.mScrollRect.horizontalNormalizedPosition -= norPos;
                if (StapleLevelList.mScrollRect.horizontalNormalizedPosition < 0)
                {
                    StapleLevelList.mScrollRect.horizontalNormalizedPosition = 0;
                }
            });
            // Uses the same step as the left arrow, but adds it and clamps at 1.
            BtnLvRight.onClick.AddListener(()=> {
                float width = StapleLevelList.mScrollRect.viewport.rect.width;
                float delta = StapleLevelList.mScrollRect.content.sizeDelta.x - StapleLevelList.mScrollRect.viewport.rect.width;
                float norPos = width / delta;

                StapleLevelList.mScrollRect.horizontalNormalizedPosition += norPos;
                if (StapleLevelList.mScrollRect.horizontalNormalizedPosition > 1)
                {
                    StapleLevelList.mScrollRect.horizontalNormalizedPosition = 1;
                }
            });
        }
        protected override void OnOpen(IUIData uiData = null)
        {
            // Sends an EventUnderUi with show set to true through TypeEventSystem when the panel
            // opens.
            TypeEventSystem.Send<EventUnderUi>(new EventUnderUi(){show = true});
        }

        protected override void OnShow()
        {
            // Forces the shop tab on each show. The label colours match what TogShop's handler
            // sets when the shop tab is selected.
            TogShop.isOn = true;
            TogMaterial.isOn = false;

            TxtShop.faceColor = new Color32(72,102,144,255);
            TxtMaterial.faceColor = new Color32(121, 172, 222,255);
        }

        protected override void OnHide()
        {

        }

        protected override void OnClose()
        {
        }

        

        public void ResetLvPos(float lv,float max)
        {
            // Maps level lv out of max to a scroll position; for example, lv 5 and max 11 give
            // (5-2)/(11-1) = 0.3.
            StapleLevelList.mScrollRect.horizontalNormalizedPosition = (lv-2) / (max-1);
        }

        protected override void ClearUIComponents()
        {
			ScrollView = null;
            
            // 注意: 在生成代码这里需要把UI组件置空
            mData = null;
        }

        
        public UiShopExternViewData Data
        {
            get
            {
                return mData;
            }
        }

        UiShopExternViewData mData
        {
            get
            {
                // Creates the data object on first read, so Data never returns null.
                return mPrivateData ?? (mPrivateData = new UiShopExternViewData());
            }
            set
            {
                // Keeps the inherited mUIData pointing at the same object as the private field.
                mUIData = value;
                mPrivateData = value;
            }
        }
	}
}
