/*
 * Holds the bindable state for a three-package pick panel. ShowEMSView resets the panel, and each
 * pick button goes through ShowOnPick to UiCenter.GetEMSData. UpdateVm fills the picked slot and
 * adds its award to the coin, prosperity or diamond total. Two tick methods drive a countdown text
 * and a progress bar, and when the countdown runs out the get button replaces the watch button.
 * The get button hands the summed totals to UiHomeAnim, so ShowEMSView must run before each
 * session to zero them.
 */
using QFramework;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmEMSView:VmBase
	{
		/// <summary>
		/// Award totals summed by UpdateVm across picks and read by the get button; only
		/// ShowEMSView sets them back to zero.
		/// </summary>
		public float num_add_coin=0;
		public float num_add_prosperity = 0;
		public float num_add_diamond = 0;
		public VmBtn BtnClose = new VmBtn();
		public VmBool ShowBtnClose = new VmBool();

		public VmBtn BtnOne = new VmBtn();
		public VmBtn BtnTwo = new VmBtn();
		public VmBtn BtnThree = new VmBtn();

		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnGet = new VmBtn();
		public VmString TxtTip =  new VmString();
		
		public VmString TxtCD =  new VmString();
		public VmFloat Bar= new VmFloat();

		public VmBool ShowBtnOne = new VmBool();
		public VmBool ShowBtnTwo = new VmBool();
		public VmBool ShowBtnThree = new VmBool();

		public VmBool ShowBtnGet = new VmBool();
		public VmBool ShowBtnWatch = new VmBool();
		public VmBool ShowBar = new VmBool();
		public VmBool ShowTxtTip = new VmBool();


		public VmString RewardImgOne = new VmString();
		public VmString RewardImgTwo = new VmString();
		public VmString RewardImgThree = new VmString();
		public VmBool ShowRewardImgOne = new VmBool();
		public VmBool ShowRewardImgTwo = new VmBool();
		public VmBool ShowRewardImgThree = new VmBool();
		public VmString TxtRewardOne = new VmString();
		public VmString TxtRewardTwo = new VmString();
		public VmString TxtRewardThree = new VmString();

		public VmFloat MyTimer = new VmFloat();
		public VmFloat CD_Cur = new VmFloat();
		public VmFloat CD_Time = new VmFloat();
		/// <summary>
		/// When true, picks after the first fetch again; ShowEMSView sets it false and nothing in
		/// this class sets it true.
		/// </summary>
		public VmBool IsCanMoreClick = new VmBool();
		//第一次点击
		public VmBool IsFirstClick = new VmBool(true);
		//是否买光奖励 或者全部超时
		public VmBool IsClickOnEnd = new VmBool(true);
		public VmFloat MyTimerTwo = new VmFloat();

		private void ShowOnPick(int index,IBtn btn)
		{
			
			if (IsFirstClick.Value)
			{
				// Only the first pick passes true and a callback; the callback shows the bar,
				// hides the tip, sets both timer values to 1 and clears IsFirstClick, so later
				// picks take the else branch.
				UiCenter.Instance.GetEMSData(index,btn,true,(()=>{
					ShowBar.Value = true;
					ShowTxtTip.Value = false;
					MyTimer.Value = 1;
					MyTimerTwo.Value = 1;
					IsFirstClick.Value = false;
				}));
			}
			else
			{
				// A refused pick shows a toast and re-enables its button so it can be clicked
				// again.
				if (IsCanMoreClick.Value)
				{
					UiCenter.Instance.GetEMSData(index, btn);
				}
				else
				{
					if (!IsClickOnEnd.Value)
					{
						UiCenter.Instance.ShowToast("这个快递好像不是你的");
						btn.SetEnable(true);
					}
					else
					{
						UiCenter.Instance.ShowToast("这个快递好像不是你的");
						btn.SetEnable(true);
					}
				}
			}
		}
		
		public VmEMSView()
		{
			// Closing pops the black background and sends EventEndKuaiDi without granting any of
			// the totals.
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndKuaiDi>();
			};
			BtnOne.DelOnBtn = () =>
			{
				ShowOnPick(1,BtnOne);
			};
			
			BtnTwo.DelOnBtn = () =>
			{
				ShowOnPick(2,BtnTwo);
			};
			BtnThree.DelOnBtn = () =>
			{
				ShowOnPick(3,BtnThree);
			};
			BtnWatch.DelOnBtn = () =>
			{
				// Shows a reward ad with 2 and passes the returned id, with the watch button, to
				// WebCenter.ReqMoreEMS.
				AdsMgr.Instance.ShowAdsForReward(2,((id)=>
				{
					WebCenter.ReqMoreEMS(BtnWatch,id);
				}),BtnWatch);
			};
			BtnGet.DelOnBtn = (() =>
			{
				// While more picks are allowed, the get button is refused as long as any of the
				// three pick buttons is still shown.
				if (IsCanMoreClick.Value)
				{
					if (ShowBtnOne.Value == true || ShowBtnTwo.Value == true || ShowBtnThree.Value == true)
					{
						BtnGet.SetEnable(true);
						UiCenter.Instance.ShowToast("你还有未领取的快递！");
						return;
					}
				}
				
			
				// Past the guard it decrements the first NumNpc entry, opens UiHomeAnim as a
				// pop-up above its siblings and sends EventEndKuaiDi before any animation starts.
				DataMng.mUserData.NumNpc[0]--;
				BtnGet.SetEnable(true);
				BlackBg.Pop();
				UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
				UIKit.GetPanel<UiHomeAnim>().transform.SetAsLastSibling();
				var isCoin = false;
				TypeEventSystem.Send<EventEndKuaiDi>();
				// Coins always animate with 3; prosperity and diamond get 3 only when no coins
				// were won, else 0, e.g. coin 50 and diamond 5 gives MoveCoin(GetCoinRate(50),3)
				// then MoveDiamond(5,0,4).
				if (num_add_coin>0)
				{
					isCoin = true;
					UIKit.GetPanel<UiHomeAnim>().MoveCoin(MonoSingleton<DataMng>.Instance.GetCoinRate(num_add_coin),3);
				}

				if (num_add_prosperity > 0)
				{
					if (!isCoin)
						UIKit.GetPanel<UiHomeAnim>().MoveProsperity((long)num_add_prosperity,3);
					else
					{
						UIKit.GetPanel<UiHomeAnim>().MoveProsperity((long)num_add_prosperity, 0);
					}
				}

				if (num_add_diamond >0)
				{
					// Diamonds are also added, truncated to int, to the first NumAdd entry; coins
					// and prosperity are only animated in this handler.
					DataMng.mUserData.NumAdd[0] += (int)num_add_diamond;
					if (!isCoin)
						UIKit.GetPanel<UiHomeAnim>().MoveDiamond((long)num_add_diamond,3,4);
					else
					{
						UIKit.GetPanel<UiHomeAnim>().MoveDiamond((long)num_add_diamond,0,4);
					}
				}
				
			});
		}

		public void ShowEMSView()
		{
			// Both countdowns start at 10: mDelUpdataTips lowers CD_Cur by whole steps and
			// mDelUpdataTipsTwo lowers CD_Time by tenths.
			CD_Cur.Value = 10;
			CD_Time.Value = 10;
			ShowBtnOne.Value = true;
			ShowBtnTwo.Value = true;
			ShowBtnThree.Value = true;
			
			ShowBtnGet.Value = false;
			ShowBtnWatch.Value = false;
			ShowBar.Value = false;
			ShowTxtTip.Value = true;
			IsCanMoreClick.Value = false;

			TxtTip.Value = "找找哪个是你的？";
			RewardImgOne.Value = "";
			TxtRewardOne.Value = "";
			ShowRewardImgOne.Value = false;
			
			RewardImgTwo.Value = "";
			TxtRewardTwo.Value = "";
			ShowRewardImgTwo.Value = false;
			
			RewardImgThree.Value = "";
			TxtRewardThree.Value = "";
			ShowRewardImgThree.Value = false;
			
			IsFirstClick.Value = true;
			IsClickOnEnd.Value = false;
			ShowBtnClose.Value = true;
				num_add_coin = 0;
				num_add_diamond = 0;
				num_add_prosperity = 0;
		}
		public void UpdateVm(EMS dataMng ,int idx)
		{
			// Every call hides the close button, even with an idx outside 1 to 3, which otherwise
			// changes nothing.
			ShowBtnClose.Value = false;
			switch (idx)
			{
				case 1:
				{
					ShowRewardImgOne.Value = true;
					// Award types other than diamond and prosperity are treated as coins, whose
					// text comes from CoinRate with null shown as empty.
					if (dataMng.data.award.type== "diamond")
					{
						RewardImgOne.Value = "zuanshi_da";
						TxtRewardOne.Value = $"{dataMng.data.award.num}";
						num_add_diamond += dataMng.data.award.num;
					}
					else if (dataMng.data.award.type == "prosperity")
					{
						RewardImgOne.Value = "fanrongdu_da";
						TxtRewardOne.Value = $"{dataMng.data.award.num}";
						num_add_prosperity += dataMng.data.award.num;
					}
					else
					{
						RewardImgOne.Value = "jinbi_da";
						TxtRewardOne.Value = MonoSingleton<DataMng>.Instance.CoinRate(dataMng.data.award.num) ?? "";
						num_add_coin += dataMng.data.award.num;
					}
					
					
				}; break;
				case 2:
				{
					ShowRewardImgTwo.Value = true;
					if (dataMng.data.award.type== "diamond")
					{
						RewardImgTwo.Value = "zuanshi_da";
						TxtRewardTwo.Value = $"{dataMng.data.award.num}";
						num_add_diamond += dataMng.data.award.num;
					}
					else if (dataMng.data.award.type == "prosperity")
					{
						RewardImgTwo.Value = "fanrongdu_da";
						TxtRewardTwo.Value = $"{dataMng.data.award.num}";
						num_add_prosperity += dataMng.data.award.num;
					}
					else
					{
						RewardImgTwo.Value = "jinbi_da";
						TxtRewardTwo.Value = MonoSingleton<DataMng>.Instance.CoinRate(dataMng.data.award.num) ?? "";
						num_add_coin += dataMng.data.award.num;
					}
				}; break;
				case 3:
				{
					ShowRewardImgThree.Value = true;
					if (dataMng.data.award.type== "diamond")
					{
						RewardImgThree.Value = "zuanshi_da";
						TxtRewardThree.Value = $"{dataMng.data.award.num}";
						num_add_diamond += dataMng.data.award.num;
					}
					else if (dataMng.data.award.type == "prosperity")
					{
						RewardImgThree.Value = "fanrongdu_da";
						TxtRewardThree.Value = $"{dataMng.data.award.num}";
						num_add_prosperity += dataMng.data.award.num;
					}
					else
					{
						RewardImgThree.Value = "jinbi_da";
						TxtRewardThree.Value = MonoSingleton<DataMng>.Instance.CoinRate(dataMng.data.award.num) ?? "";
						num_add_coin += dataMng.data.award.num;
					}
				}; break;
			}
		}
		
		public void mDelUpdataTips()
		{
			// From 10, ticks show 10s down to 0s over eleven ticks; the next tick finds -1, stops
			// MyTimer, swaps the watch button for the get button and sets IsClickOnEnd.
			if (CD_Cur.Value < 0)
			{
				MyTimer.Value = 0;
				ShowBtnGet.Value = true;
				ShowBtnWatch.Value = false;
				ShowBar.Value = false;
				IsClickOnEnd.Value = true;
			}
			else
			{
				ShowBtnGet.Value = false;
				ShowBtnWatch.Value = true;
				TxtCD.Value = $"<color=#FF7F31>{CD_Cur.Value}s</color>";
				CD_Cur.Value -= 1;
			}
		}
		public void mDelUpdataTipsTwo()
		{
			// Bar is CD_Time over 10, so it falls from 1.0 by about 0.01 per tick; once CD_Time
			// drops below 0 the bar stops changing.
			if (CD_Time.Value >= 0)
			{
				Bar.Value = CD_Time.Value /10f;
				CD_Time.Value -= 0.1f;
			}
		}

	}
}
