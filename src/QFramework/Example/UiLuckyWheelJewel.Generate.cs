/*
 * Drives the jewel lucky-wheel panel. On init it binds its buttons, toggles, texts, progress bar,
 * mask and background sprite to a view model taken from VmCenter. A RollOne value pushed from the
 * view model spins Roll. When the spin ends it raises DelRollEnd, which feeds the view model's
 * ShowDlgResult. Opening and hiding the panel announce leaving and returning home.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Views;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiLuckyWheelJewel : UIPanel
	{				
		public const string Name = "UiLuckyWheelJewel";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnGo;
		public UnityEngine.RectTransform BarProgress;
		public UnityEngine.UI.Text TxtCoin;
		public UnityEngine.GameObject ShowMask;
		public UnityEngine.Transform Roll;
		public CL.CUiList mList;
		public CL.CUiList mListMan;
		public UnityEngine.UI.Button BtnBg;
		public UnityEngine.UI.Toggle TogOne;
		public UiLuckyWheelJewelData Data
		{
			get { return mData; }
		}
		
		private UiLuckyWheelJewelData mPrivateData;
		public UnityEngine.UI.Toggle TogTwo;
		public UnityEngine.UI.Toggle TogThree;
		public CL.AsyncSpriteLoader DrawBg;
		public UnityEngine.UI.Button BtnTips;
		
		/// <summary>
		/// Reads create the data on first use, so they never return null; writes also store the
		/// value in mUIData.
		/// </summary>
		private UiLuckyWheelJewelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLuckyWheelJewelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private Loxodon.Framework.Binding.Builder.BindingSet<UiLuckyWheelJewel, VmLuckyWheelJewel> bindingSet;

#region Unity Events Define		
		
		public UnityEvent DelRollEnd;		
#endregion
		
		#region Property
		
		
		
		/// <summary>
		/// Reads always return 0, so only the view model drives this value; negative values are
		/// ignored and leave the wheel still.
		/// </summary>
		public int RollOne
		{
			get
			{
				return 0;
			}
			set
			{
				if (value < 0) return;

	
				// Undoes the current angle, adds five full turns, then 45 degrees per step; e.g.
				// z=90 and value 2 give -90-1800-90 = -1980, ending at 270 degrees.
				var curRotation=-Roll.rotation.eulerAngles.z%360-1800 - value*45;
				// Stops any running spin so a new value starts from the current angle instead of
				// stacking tweens.
				Roll.DOKill();
				// SetRelative treats the angle as an offset; DelRollEnd fires only when the
				// 5-second spin completes, not when it is killed.
				Roll.DORotate(new Vector3(0, 0, curRotation), 5).SetRelative().SetEase(Ease.InOutCubic).OnComplete(() => { DelRollEnd.Invoke(); });
	
			} 
		}
		#endregion
		
		protected override void OnInit(IUIData uiData = null)
		{			
			mData = uiData as UiLuckyWheelJewelData ?? new UiLuckyWheelJewelData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelJewel, VmLuckyWheelJewel>(VmCenter.GetVm<VmLuckyWheelJewel>());
			bindingSet.Bind(mList).For(v => v.ListVm).To((vm) => vm.mList.Value);
			bindingSet.Bind(mListMan).For("ListVm").To(vm => vm.mListMan.Value);
			bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnGo.OnBtn);
			bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnGo.Interactable.Value);
			bindingSet.Bind(BtnBg).For(v => v.onClick).To(vm => vm.BtnBg.OnBtn);
			bindingSet.Bind(BtnBg).For(v => v.interactable).To(vm => vm.BtnBg.Interactable.Value);
			bindingSet.Bind(BtnTips).For(v => v.onClick).To(vm => vm.BtnTips.OnBtn);
			bindingSet.Bind(ShowMask).For(v => v.activeSelf).To(vm => vm.ShowMask.Value);
			bindingSet.Bind(this).For(v => v.RollOne).To(vm => vm.RollOne.Value);
			bindingSet.Bind(ShowMask).For(v => v.activeSelf).To(vm => vm.ShowMask.Value);
			// TwoWay lets the view's DelRollEnd event reach the view model's ShowDlgResult.
			bindingSet.Bind(this).For(v => v.DelRollEnd).To(vm => vm.ShowDlgResult).TwoWay();
			bindingSet.Bind(TxtCoin).For(v => v.text).To(vm => vm.TxtCoin.Value);
			bindingSet.Bind(BarProgress).For(v => v.sizeDelta).To(vm => vm.BarProgress.Value);
			bindingSet.Bind(TogOne).For(v => v.onValueChanged).To<bool>(vm => vm.TogOne.OnTog);
			// isOn follows the view model, and user changes flow back to IsOn through
			// onValueChanged.
			bindingSet.Bind(TogOne).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogOne.IsOn.Value).TwoWay();
			bindingSet.Bind(TogTwo).For(v => v.onValueChanged).To<bool>(vm => vm.TogTwo.OnTog);
			bindingSet.Bind(TogTwo).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogTwo.IsOn.Value).TwoWay();
			bindingSet.Bind(TogThree).For(v => v.onValueChanged).To<bool>(vm => vm.TogThree.OnTog);
			bindingSet.Bind(TogThree).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogThree.IsOn.Value).TwoWay();
			bindingSet.Bind(DrawBg).For(v => v.SpriteName).To(vm => vm.ImgDrawBg.Value);
			bindingSet.Build();			
		}

		protected override void OnOpen(IUIData uiData = null)
		{
            TypeEventSystem.Send<EventIsInHome>(new EventIsInHome { InHome = false });
        }

		protected override void OnShow()
		{

		}		
		
		protected override void OnHide()
		{
            TypeEventSystem.Send<EventIsInHome>(new EventIsInHome { InHome = true });
        }

		protected override void OnClose()
		{
		}
	
		protected override void ClearUIComponents()
		{
			// Clearing mData means a later Data read builds a fresh empty object.
			BtnGo = null;			
			mData = null;
		}
	}
}
