/*
 * Shows the reward popup through VmLuckyWheelGetReward, which fills icon and text for either a
 * lucky-wheel result or a plain coin award. It pushes UiLuckyWheelGetReward onto BlackBg, and the
 * close handler it installs pops it. For wheel results, that handler may also schedule the next
 * extra spin and hands the reward to VmHomeAnim. For coin awards, it opens UiHomeAnim to move the
 * coin. The panel class only binds its icon, text and OK button to that shared view model and
 * resets the wheel's GoBtnEmpty flag when hidden.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using UnityEngine;
using UnityEngine.UI;
namespace QFramework.Example
{
	public class VmLuckyWheelGetReward : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtGetNum = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmLuckyWheelGetReward()
		{
		}
		public void ShowLuckyWheelGetReward(ItemLuckWheel luckWheelResultData)
		{
			BtnClose.SetEnable(true);
			BtnClose.DelOnBtn = () =>
			{
				// When no spins are left and FirstLotteryAdd is false, the next extra-spin start
				// time is set from now plus a stage delay.
				if (DataMng.mUserData.NumLotteryTurntable <= 0 && !DataMng.mUserData.FirstLotteryAdd)
				{
					DataLottery dataInit = MonoSingleton<DataMng>.Instance.HomeIndex.data.lottery;
					// Example: videos_number 10, NumLotteryAdd 4, show_space_time 5 gives 6, which
					// is not below 5, so two_stage_space_time is used. With NumLotteryAdd 7 it
					// gives 3, so one_stage_space_time is used.
					if ((dataInit.videos_number - DataMng.mUserData.NumLotteryAdd) < dataInit.show_space_time)
					{
						DataMng.mUserData.TimeStartLotteryAdd = CLMath.GetUnixTime() + dataInit.one_stage_space_time;
					}
					else
					{
						DataMng.mUserData.TimeStartLotteryAdd = CLMath.GetUnixTime() + dataInit.two_stage_space_time;
					}
				}
				VmCenter.GetVm<VmLuckyWheelView>().ShowBtn();
				BlackBg.Pop();
				VmCenter.GetVm<VmHomeAnim>().ShowUi(luckWheelResultData.sign, luckWheelResultData.num);
			};
			// The close handler is set before the push, so it is already in place by the time the
			// popup can be clicked.
			BlackBg.Push<UiLuckyWheelGetReward>(UILevel.PopUI);
			Icon.Value = luckWheelResultData.thumb;
			// Coin rewards are formatted through CoinRate; other rewards show num as is.
			if (luckWheelResultData.sign == "coin")
			{
				string showResult = MonoSingleton<DataMng>.Instance.CoinRate(luckWheelResultData.num);
				TxtGetNum.Value = "恭喜" + luckWheelResultData.name + "<color=#DF6643>+" + showResult + "</color>";
			}
			else
			{
				TxtGetNum.Value = $"恭喜{luckWheelResultData.name}<color=#DF6643>+{luckWheelResultData.num}</color>";
			}
			CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetReward);
		}
		/// <summary>
		/// 领取金币（主界面抽奖）
		/// </summary>
		public void ShowGetCoin(long coin)
		{
			// This handler re-enables the close button itself when clicked, while the wheel-result
			// path enables it up front.
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
				// SetAsLastSibling moves the animation panel to the end of its parent, so it draws
				// above its siblings.
				UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI).transform.SetAsLastSibling();
				UIKit.GetPanel<UiHomeAnim>().MoveCoin(coin);
			};
			BlackBg.Push<UiLuckyWheelGetReward>(UILevel.PopUI);
			Icon.Value = "jinbi_da";
			TxtGetNum.Value = "恭喜获得金币<color=#DF6643>+" + MonoSingleton<DataMng>.Instance.Coin2Str(coin, 0) + "</color>";
		}

	}
	public class UiLuckyWheelGetRewardData : UIPanelData
	{
		public UiLuckyWheelGetRewardData()
		{
		}
	}
	public class UiLuckyWheelGetReward : UIPanel
	{
		public CL.AsyncSpriteLoader Icon;
		BindingSet<UiLuckyWheelGetReward, VmLuckyWheelGetReward> bindingSet;
		public const string Name = "UiLuckyWheelGetReward";
		[SerializeField]
		public Text TxtGetNum;
		[SerializeField]
		public Button BtnOk;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLuckyWheelGetRewardData ?? new UiLuckyWheelGetRewardData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelGetReward, VmLuckyWheelGetReward>(VmCenter.GetVm<VmLuckyWheelGetReward>());
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
			bindingSet.Build();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
			// Each open moves this popup last among its siblings, so it draws on top.
			transform.SetAsLastSibling();
		}
		protected override void OnShow()
		{

		}

		protected override void OnHide()
		{
			// Hiding the popup clears GoBtnEmpty on the wheel view model.
			VmCenter.GetVm<VmLuckyWheelView>().GoBtnEmpty.Value = false;
		}

		protected override void OnClose()
		{

		}
		protected override void ClearUIComponents()
		{
			TxtGetNum = null;
			BtnOk = null;


			mData = null;
		}

		public UiLuckyWheelGetRewardData Data => mData;

		UiLuckyWheelGetRewardData mPrivateData = null;

		UiLuckyWheelGetRewardData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLuckyWheelGetRewardData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
