/*
 * Shows the lucky wheel by binding texts, buttons, active flags, the Roll rotation and the prize
 * list to the shared VmLuckyWheelView. It also exposes setter-only properties and UnityEvents for
 * the view model to drive. Setting MyTimer starts or stops a once-a-second call into mDelTime.
 * Setting RollOne spins Roll to a sector and raises DelRollEnd when the tween ends. Both events
 * are bound two-way to the view model's mDelUpdataTips and ShowDlgResult. Opening sends
 * EventUnderUi with show true and shows a banner unless apple login is set. Hiding sends show
 * false and hides the banner.
 */
using Loxodon.Framework.Binding; // 绑定
using System.Linq.Expressions; // 绑定
using System; // 绑定
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using Loxodon.Framework.Binding.Builder;
using viva;
using DG.Tweening;
using CL;
namespace QFramework.Example
{
	/// <summary>
	/// Empty data class passed around as this panel's IUIData.
	/// </summary>
	public  class UiLuckyWheelViewData : UIPanelData
	{
	}
	public class UiLuckyWheelView : UIPanel
	{
        public Text TxtCloseTip;
		public Text TxtTip;
		public CUiList mList;
		public Transform Roll;
		public GameObject GoBtnEmpty;
		public Button BtnBlackBg;
		public Text TxtGoCD;
		public Text TxtGoCDTip;
		public GameObject TxtTipTom;
		public GameObject GoImage;
		public const string Name = "UiLuckyWheelView";

		[SerializeField]public Text TxtNum;
		[SerializeField]public Button BtnGo;


		BindingSet<UiLuckyWheelView, VmLuckyWheelView> bindingSet; // 绑定


#region 自己绑定的东西-事件触发类型的

        /// <summary>
        /// Raised when the RollOne spin finishes; bound to the view model's ShowDlgResult.
        /// </summary>
        public UnityEvent DelRollEnd;


		/// <summary>
		/// Raised once a second while MyTimer is positive; bound to the view model's
		/// mDelUpdataTips.
		/// </summary>
		public UnityEvent mDelTime;

		/// <summary>
		/// The getter always returns 0, so the value only acts as a switch. A positive value starts
		/// UpdateTiemr now and then every second, unless it is already running, so repeated
		/// positive sets do not stack. Zero or a negative value cancels it.
		/// </summary>
		public float MyTimer
		{
			get { return 0;}
			set
			{
				if (value > 0)
				{
					if(!IsInvoking("UpdateTiemr"))
					InvokeRepeating("UpdateTiemr", 0, 1);
				}
				else
				{
					CancelInvoke("UpdateTiemr");
				}
			}
		}
		/// <summary>
		/// Called by name through InvokeRepeating and CancelInvoke, so the method name must match
		/// the string used there.
		/// </summary>
		protected void UpdateTiemr() { mDelTime.Invoke(); }

		#endregion

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiLuckyWheelViewData ?? new UiLuckyWheelViewData();
            bindingSet = this.CreateBindingSet<UiLuckyWheelView, VmLuckyWheelView>(VmCenter.GetVm<VmLuckyWheelView>()); // 绑定

            bindingSet.Bind(GoBtnEmpty).For(v => v.activeSelf).To(vm => vm.GoBtnEmpty.Value);
            bindingSet.Bind(TxtTipTom).For(v => v.activeSelf).To(vm => vm.ShowTxtTipTom.Value);
            bindingSet.Bind(Roll).For(v => v.eulerAngles).To(vm => vm.mVec3.Value);
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Bind(TxtCloseTip.gameObject).For(v => v.activeSelf).To(vm => vm.ShowCloseTip.Value);
            bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
            bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnGo.OnBtn);
            bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnGo.Interactable.Value);
            bindingSet.Bind(TxtGoCD).For(v => v.text).To(vm => vm.TxtGoCD.Value);
            bindingSet.Bind(TxtGoCDTip).For(v => v.text).To(vm => vm.TxtGoCDTip.Value);
            bindingSet.Bind(GoImage).For(v => v.activeSelf).To(vm => vm.GoImage.Value);
            bindingSet.Bind(BtnBlackBg).For(v => v.onClick).To(vm => vm.BtnBlackBg.OnBtn);
            // Binding the component's own properties lets view model values reach the MyTimer and
            // RollOne setters.
            bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
            bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay(); // 绑定
            bindingSet.Bind(this).For(v => v.RollOne).To(vm => vm.RollOne.Value);
            bindingSet.Bind(this).For(v => v.DelRollEnd).To(vm => vm.ShowDlgResult).TwoWay(); // 绑定
            bindingSet.Build(); // 绑定
        }


		protected override void OnOpen(IUIData uiData = null)
		{
            TypeEventSystem.Send(new EventUnderUi() {show =true});
			// With apple login set, the close tip is hidden and no banner is shown.
			if (DataMng.mGlobalParams.data.is_apple_login)
			{
				TxtCloseTip.gameObject.SetActive(false);
			}
			else
			{
               AdsMgr.Instance.ShowBanner();
            }
		}

		protected override void OnShow()
		{
        }

		protected override void OnHide()
		{
            TypeEventSystem.Send(new EventUnderUi() { show = false });
            AdsMgr.Instance.HideBanner();
		}

		protected override void OnClose()
		{

		}
		/// <summary>
		/// The getter always returns 0; assigning a value starts a spin. Negative values, such as
		/// the view model's starting -1, are ignored.
		/// </summary>
		public int RollOne
		{
			get { return 0; }
			set
			{
				if (value<0) 
				{
					return;
				}
				// The relative rotation first undoes the current z angle, then adds five full
				// turns backwards, then moves back value sectors of 45 degrees. The wheel
				// therefore ends at z = -value*45 modulo 360. Example: current z 90 and value 2
				// give -90 - 1800 - 90 = -1980, ending at 270.
				var r = -(Roll.rotation.eulerAngles.z % 360) - 360 * 5 - value * 45;
                // Stops any unfinished spin so two tweens do not drive Roll at once.
                Roll.DOKill();
                Roll.DORotate(new Vector3(0, 0, r), 5, RotateMode.Fast)
                    .SetRelative().SetEase(Ease.InOutCubic)
                    .OnComplete(() => {

                        DelRollEnd.Invoke();

                    });
            }
		}


        #region 空壳方法

        /// <summary>
        /// Clears TxtNum, BtnGo and the data. Setting mData to null empties the private field, so
        /// the next read creates a fresh data object.
        /// </summary>
        protected override void ClearUIComponents()
		{
			TxtNum = null;
			BtnGo = null;
			mData = null;
		}
		
		public UiLuckyWheelViewData Data
		{
		    get { return mData; }
		}
		
		private UiLuckyWheelViewData mPrivateData = null;
		
		private UiLuckyWheelViewData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiLuckyWheelViewData());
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
