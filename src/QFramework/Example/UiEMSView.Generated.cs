/*
 * A panel that connects its buttons, texts, images and progress bar to a VmEMSView view model
 * through one Loxodon binding set built in OnInit. Each button's click, interactable flag and
 * visibility follow the view model, as do the countdown text, tip text, bar fill and three reward
 * slots. The view model also drives two timers: writing a positive value to MyTimer or MyTimerTwo
 * starts a repeating Unity invoke, and each tick raises a UnityEvent bound back to a view-model
 * action. Panel data lives in mPrivateData and is mirrored into the base mUIData.
 */
using System;
using System.Linq.Expressions;

using UnityEngine;

using UnityEngine.UI;
using CL;
using UnityEngine.Events;

using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
    public class UiEMSView : UIPanel
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public UnityEngine.UI.Button Btnclose;
        /// <summary>
        /// 第一个视频按钮
        /// </summary>
        public UnityEngine.UI.Button BtnOne;
        /// <summary>
        /// 第二个视频按钮
        /// </summary>
        public UnityEngine.UI.Button BtnTwo;
        /// <summary>
        /// 第三个视频按钮
        /// </summary>
        public UnityEngine.UI.Button BtnThree;
        /// <summary>
        /// 视频按钮
        /// </summary>
        public UnityEngine.UI.Button BtnWatch;
        /// <summary>
        /// 领取按钮
        /// </summary>
        public UnityEngine.UI.Button BtnGet;
        /// <summary>
        /// 视频倒计时提示
        /// </summary>
        public UnityEngine.UI.Text TxtTip;
        /// <summary>
        /// 视频倒计时
        /// </summary>
        public UnityEngine.UI.Text TxtCD;
        /// <summary>
        /// 进度条
        /// </summary>
        public UnityEngine.UI.Image Bar;
        /// <summary>
        /// 视频保护时间
        /// </summary>
        public UnityEngine.GameObject BarNode;
        /// <summary>
        /// 奖励一对应图片
        /// </summary>
        public AsyncSpriteLoader RewardImgOne;
        /// <summary>
        /// 奖励二对应图片
        /// </summary>
        public AsyncSpriteLoader RewardImgTwo;
        /// <summary>
        /// 奖励三对应图片
        /// </summary>
        public AsyncSpriteLoader RewardImgThree;
        /// <summary>
        /// 奖励一对应数量
        /// </summary>
        public UnityEngine.UI.Text RewardTxtOne;
        /// <summary>
        /// 奖励二对应数量
        /// </summary>
        public UnityEngine.UI.Text RewardTxtTwo;
        /// <summary>
        /// 奖励三对应数量
        /// </summary>
        public UnityEngine.UI.Text RewardTxtThree;
        /// <summary>
        /// Filled in OnInit; none of its bindings are active until Build runs at the end of that
        /// method.
        /// </summary>
        private BindingSet<UiEMSView, VmEMSView> bindingSet;
        /// <summary>
        /// TIME事件
        /// </summary>
        public UnityEngine.Events.UnityEvent mDelTime;
        /// <summary>
        /// TIMETWO事件
        /// </summary>
        public UnityEngine.Events.UnityEvent mDelTimeTwo;
        public const string Name = "UiEMSView";
        
        /// <summary>
        /// Backing store for mData; it is created lazily when first read.
        /// </summary>
        private UiEMSViewData mPrivateData;
        
        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData=null)
        {
            // A null argument, or one that is not a UiEMSViewData, falls back to a fresh default;
            // the mData setter also copies it into mUIData.
            mData = uiData as UiEMSViewData ?? new UiEMSViewData();
            // Every binding below targets the single view model returned by VmCenter.GetVm, so the
            // panel shows that shared instance's state.
            bindingSet = this.CreateBindingSet<UiEMSView,VmEMSView>(VmCenter.GetVm<VmEMSView>());
			// The cast turns the view model's OnBtn method into an Action, so a click calls it
			// directly.
			bindingSet.Bind(Btnclose).For(v=>v.onClick).To(vm=>(Action)vm.BtnClose.OnBtn);
			// Visibility is bound through activeSelf, so the view model's Show flags hide or show
			// whole GameObjects.
			bindingSet.Bind(Btnclose.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnClose.Value);
			bindingSet.Bind(BtnGet).For(v=>v.interactable).To(vm => vm.BtnGet.Interactable.Value);
			bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>(Action)vm.BtnGet.OnBtn);
			bindingSet.Bind(BtnGet.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnGet.Value);
			bindingSet.Bind(BtnWatch).For(v=>v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch).For(v=>v.onClick).To(vm=>(Action)vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnWatch.Value);
			bindingSet.Bind(BtnOne).For(v=>v.interactable).To(vm => vm.BtnOne.Interactable.Value);
			bindingSet.Bind(BtnOne).For(v=>v.onClick).To(vm=>(Action)vm.BtnOne.OnBtn);
			bindingSet.Bind(BtnOne.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnOne.Value);
			bindingSet.Bind(BtnTwo).For(v=>v.interactable).To(vm => vm.BtnTwo.Interactable.Value);
			bindingSet.Bind(BtnTwo).For(v=>v.onClick).To(vm=>(Action)vm.BtnTwo.OnBtn);
			bindingSet.Bind(BtnTwo.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnTwo.Value);
			bindingSet.Bind(BtnThree).For(v=>v.interactable).To(vm => vm.BtnThree.Interactable.Value);
			bindingSet.Bind(BtnThree).For(v=>v.onClick).To(vm=>(Action)vm.BtnThree.OnBtn);
			bindingSet.Bind(BtnThree.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBtnThree.Value);
			bindingSet.Bind(TxtCD).For(v=>v.text).To(vm => vm.TxtCD.Value);
			bindingSet.Bind(BarNode.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowBar.Value);
			// Bar.Value goes straight into fillAmount, which the Image reads in the 0 to 1 range.
			bindingSet.Bind(Bar).For(v=>v.fillAmount).To(vm => vm.Bar.Value);
			bindingSet.Bind(TxtTip).For(v=>v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(TxtTip.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowTxtTip.Value);
			bindingSet.Bind(RewardImgOne).For(v=>v.SpriteName).To(vm => vm.RewardImgOne.Value);
			bindingSet.Bind(RewardImgOne.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowRewardImgOne.Value);
			bindingSet.Bind(RewardImgTwo).For(v=>v.SpriteName).To(vm => vm.RewardImgTwo.Value);
			bindingSet.Bind(RewardImgTwo.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowRewardImgTwo.Value);
			bindingSet.Bind(RewardImgThree).For(v=>v.SpriteName).To(vm => vm.RewardImgThree.Value);
			bindingSet.Bind(RewardImgThree.gameObject).For(v=>v.activeSelf).To(vm => vm.ShowRewardImgThree.Value);
			bindingSet.Bind(RewardTxtOne).For(v=>v.text).To(vm => vm.TxtRewardOne.Value);
			bindingSet.Bind(RewardTxtTwo).For(v=>v.text).To(vm => vm.TxtRewardTwo.Value);
			bindingSet.Bind(RewardTxtThree).For(v=>v.text).To(vm => vm.TxtRewardThree.Value);
			// Each change pushed here runs the MyTimer setter, which starts or stops the
			// one-second tick.
			bindingSet.Bind(this).For(v=>v.MyTimer).To(vm => vm.MyTimer.Value);
			// Links mDelTime to the view model's mDelUpdataTips, so every tick of UpdateTiemr runs
			// that action.
			bindingSet.Bind(this).For(v=>v.mDelTime).To(vm=>(Action)vm.mDelUpdataTips).TwoWay();
			bindingSet.Bind(this).For(v=>v.MyTimerTwo).To(vm => vm.MyTimerTwo.Value);
			bindingSet.Bind(this).For(v=>v.mDelTimeTwo).To(vm=>(Action)vm.mDelUpdataTipsTwo).TwoWay();
      // Must come after all Bind calls; bindings declared after it would not be built.
      bindingSet.Build();
        }
        
        /// <summary>
        /// The getter always returns 0; only the setter matters, working as a start or stop switch.
        /// </summary>
        public float MyTimer
		{
            get
            {
                return 0f;
            }
            set
            {
                // Example: 5 starts ticking, a later 3 is ignored because the invoke is already
                // running, and 0 or a negative value cancels it.
                if (value > 0)
                {
                    // Without this check, each positive write would add another repeating invoke,
                    // and the event would fire several times a second.
                    if (!IsInvoking("UpdateTiemr"))
                    {
                        // Unity finds the method by this string, so it must match the name
                        // UpdateTiemr exactly; a zero delay fires the first tick at once.
                        InvokeRepeating("UpdateTiemr", 0f, 1f);
                    }
                }
                else
                {
                    CancelInvoke("UpdateTiemr");
                }
            }
        }
        
        /// <summary>
        /// Called by InvokeRepeating once per second for as long as MyTimer is above zero.
        /// </summary>
        protected void UpdateTiemr()
        {
            mDelTime.Invoke();
        }
        
        /// <summary>
        /// UI-TimeTwo的属性
        /// </summary>
        public float MyTimerTwo
		{
            get
            {
                return 0f;
            }
            // Same start and stop rule as MyTimer, but it drives UpdateTiemrTwo.
            set
            {
                if (value > 0)
                {
                    if (!IsInvoking("UpdateTiemrTwo"))
                    {
                        // A 0.1 second period gives about ten ticks per second, for smooth
                        // updates.
                        InvokeRepeating("UpdateTiemrTwo", 0f, 0.1f);
                    }
                }
                else
                {
                    CancelInvoke("UpdateTiemrTwo");
                }
            }
        }
        
        /// <summary>
        /// UI-TimeTwo的方法
        /// 持续的函数
        /// </summary>
        protected void UpdateTiemrTwo()
        {
            // Runs the view model's mDelUpdataTipsTwo through the binding on mDelTimeTwo.
            mDelTimeTwo.Invoke();
        }
        
        protected override void OnOpen (IUIData uiData = null)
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
            // The setter clears both mUIData and mPrivateData; the next read of mData creates a
            // new, empty UiEMSViewData.
            mData = null;
        }

        /// <summary>
        /// Never null, because the getter of mData creates an instance on demand.
        /// </summary>
        public UiEMSViewData Data => mData;

        private UiEMSViewData mData
        {
            get { return mPrivateData ?? (mPrivateData = new UiEMSViewData()); }
            set
            {
                // Keeps the base panel's mUIData in step with the typed copy.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
