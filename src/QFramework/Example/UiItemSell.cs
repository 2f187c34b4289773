/*
 * Drives one order row: its title, price, a required-food list, novice badges and a countdown for
 * time-limited orders. SetItem decides from the ItemSell flags whether selling is allowed and
 * which of two price texts is visible. The countdown is a loop through the binding. Setting the
 * view model's MyTimer above zero makes the view call InvokeRepeating. Each tick raises mDelTime,
 * which is bound back to mDelUpdataTips. When the order runs out, the view model sets MyTimer to
 * 0, which cancels the repeat.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static QFramework.Example.MonoSingleton<UiCore>;
using TMPro;
using UnityEngine.Events;

namespace QFramework.Example
{
    public class VmItemSell : VmBase
    {
        public ItemSell itemSell;
        public VmString TxtIndex = new VmString();

        public VmString TxtPrice = new VmString();

        public VmString TxtRemainTime = new VmString();

        public VmBtn BtnSell = new VmBtn();

        public VmList mList = new VmList();

        public VmFloat MyTimer = new VmFloat();
        public VmBool IsNovice =new VmBool();

        public VmBool IsChuJi = new VmBool();

        public VmBool ShowTxtPriceH = new VmBool();

        public VmBool ShowTxtPriceL = new VmBool();
        /// <summary>
        /// Gates the sell click. It is set by SetItem and cleared by the countdown once a
        /// time-limited order ends.
        /// </summary>
        private bool Click =true;
        public VmItemSell()
        {
            // SetEnable(true) runs first, so the button is re-enabled even when the click is
            // refused.
            BtnSell.DelOnBtn = () =>
            {
                
                BtnSell.SetEnable(true);
                if (!Click)
                {
                    UiCenter.Instance.ShowToast("此订单所需小吃不足！");
                    return;
                }
                // The tip popup is pushed before its view model is filled with this order and
                // DataMng.mSell.
                BlackBg.Push<UiSellTip>(UILevel.PopUI, null, UILevel.PopUI);   // 订单嵌入弹板
                VmCenter.GetVm<VmSellTip>().ShowSellTip(itemSell);
                VmCenter.GetVm<VmSellTip>().UpdateVm(DataMng.mSell);
            };
        }

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            itemSell = val as ItemSell;
            TxtIndex.Value = itemSell.title ?? "";
            TxtPrice.Value = string.Format("{0}元", itemSell.price);
             // Any value above zero starts the per-second tick on the bound view. Orders without a
             // time limit tick too, and only clear TxtRemainTime.
             MyTimer.Value = 1;
            // is_novice 1 shows the Novice badge and 2 shows the ChuJiDingDan badge. Any other
            // value hides both.
            IsNovice.Value =( 1== itemSell.is_novice);
            IsChuJi.Value = (2 == itemSell.is_novice);
            BtnSell.Interactable.Value = true;
            // Time-limited orders are sellable only when time remains and is_buy is nonzero. Other
            // orders need is_buy equal to 1. In every case, exactly one of the two price texts is
            // shown.
            if (itemSell.is_timelimit==1)
            {
                if (itemSell.space_time <= 0 || itemSell.is_buy == 0)
                {
                    Click = false;
                    ShowTxtPriceH.Value = false;
                    ShowTxtPriceL.Value = true;
                }
                else {
                    Click = true;
                    ShowTxtPriceH.Value = true;
                    ShowTxtPriceL.Value = false;
                }
            }
            else
            {
                if (itemSell.is_buy == 1)
                {
                    Click = true;
                    ShowTxtPriceH.Value = true;
                    ShowTxtPriceL.Value = false;
                }
                else {
                    Click = false;
                    ShowTxtPriceH.Value = false;
                    ShowTxtPriceL.Value = true;
                }
            }
            mList.SetListItem<ItemSellType, VmItemSellType>(itemSell.foods_list);
        }

        /// <summary>
        /// Runs once per second through mDelTime. It decrements space_time on the shared ItemSell,
        /// so the remaining time persists on that object. For example, with space_time 3, the first
        /// three ticks show 2, 1 and 0, and the fourth marks the order ended.
        /// </summary>
        public void mDelUpdataTips() {
            var item = mItem as ItemSell;
            if (item.is_timelimit == 1)
            {
                if (item.space_time > 0)
                {

                    item.space_time--;
                    TxtRemainTime.Value = CLMath.GetSpanTime(item.space_time);
                }
                else
                {
                    TxtRemainTime.Value = "已结束";
                    Click = false;
                    ShowTxtPriceH.Value = false;
                    ShowTxtPriceL.Value = true;
                    // Setting MyTimer to 0 reaches the view setter, which cancels the repeating
                    // tick.
                    MyTimer.Value = 0;
                }
            }
            else
            {
                TxtRemainTime.Value = "";
            }
        }
    }

    public class UiItemSell : UIElement
    {
        private BindingSet<UiItemSell, VmItemSell> bindingSet;

        public Text TxtIndex;
        public Text TxtRemainTime;
        public TextMeshProUGUI TxtPriceH;
        public TextMeshProUGUI TxtPriceL;
        public Button BtnSell;
        public CL.CUiList mList;
        public Image Novice;
        public Image ChuJiDingDan;
        public UnityEvent mDelTime;
         /// <summary>
         /// The getter always returns 0; all the behaviour is in the setter, which the one-way
         /// binding drives.
         /// </summary>
         public float MyTimer {
            get
            {
                return 0;
            }
            set
            {
                if (value > 0) {
                    // The IsInvoking check keeps a second value above zero from scheduling a
                    // duplicate repeat, which would tick faster than once per second.
                    if (!IsInvoking(nameof(UpdateTiemr)))
                        InvokeRepeating(nameof(UpdateTiemr), 0, 1);
                }
                else {
                    CancelInvoke(nameof(UpdateTiemr));
                }
                    
            }
        }
        /// <summary>
        /// Raises mDelTime, which the binding routes to the view model's mDelUpdataTips.
        /// </summary>
        protected void UpdateTiemr() {
            mDelTime.Invoke();
        }
        void Awake()
        {
           
        }

        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get { return "UiItemSell"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemSell, VmItemSell>((VmItemSell)viewmode);
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
            bindingSet.Bind(TxtIndex).For(v => v.text).To(vm => vm.TxtIndex.Value);
            // Both price texts show the same string. Only their visibility differs, and it follows
            // ShowTxtPriceH and ShowTxtPriceL.
            bindingSet.Bind(TxtPriceH).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(TxtPriceH.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTxtPriceH.Value);
            bindingSet.Bind(TxtPriceL).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(TxtPriceL.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTxtPriceL.Value);
            bindingSet.Bind(TxtRemainTime).For(v => v.text).To(vm => vm.TxtRemainTime.Value);
            bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
            bindingSet.Bind(BtnSell).For(v => v.interactable).To(vm => vm.BtnSell.Interactable.Value);
            bindingSet.Bind(Novice.gameObject).For(v => v.activeSelf).To(vm => vm.IsNovice.Value);
            bindingSet.Bind(ChuJiDingDan.gameObject).For(v => v.activeSelf).To(vm => vm.IsChuJi.Value);
            // 倒计时刷新
            bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
            // Connects the UnityEvent to mDelUpdataTips, so every UpdateTiemr call runs one
            // countdown step on the view model.
            bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
            bindingSet.Build();
        }
    }
}
