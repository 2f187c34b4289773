/*
 * Drives a three-tier diamond lottery through VmLuckyWheelJewel. Each tier toggle calls ShowDraw,
 * which records TogIndex and re-points BtnGo at a cost tip. When the cached DataMng.mInfoJewelDraw
 * is marked stale, ShowDraw first reloads it from diamondlottery/index. It then fills the invite
 * progress bar, invite list and the tier's prize list. StartDraw posts TogIndex to
 * diamondlottery/get_reward, keeps the reply in InfoDrawResult and turns the prize's list position
 * into a wheel slot in RollOne. ShowDlgResult must follow it, since it applies that stored reply
 * to jewels and points. The once flag, set after the first successful index load, lets ShowUi
 * refresh points on later opens.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace QFramework.Example
{
	public class VmLuckyWheelJewel : VmBase
	{
		public VmList mList = new VmList();
		public VmList mListMan = new VmList();
		public int TogIndex;
		public VmBtn BtnGo = new VmBtn();
		public VmBtn BtnBg = new VmBtn();
		public VmBtn BtnTips = new VmBtn();
		/// <summary>
		/// Starts at -1, meaning no slot is chosen yet.
		/// </summary>
		public VmInt RollOne = new VmInt(-1);
		public VmBool ShowMask = new VmBool(false);
		public VmString TxtCoin = new VmString();
		public VmString TxtMidCoin = new VmString();//钻石卡占位
		public VmString TxtMidMan = new VmString();//邀请有礼占位
		public VmString TxtEndCoin = new VmString();//钻石卡占位
		public VmString TxtEndMan = new VmString();//邀请有礼占位
		public VmVec2 BarProgress = new VmVec2();
		public VmTog TogOne = new VmTog();
		public VmTog TogTwo = new VmTog();
		public VmTog TogThree = new VmTog();
		public VmString ImgDrawBg = new VmString();
		public int IdResutl = -1;
		private InfoJewelDrawResult InfoDrawResult;
		public VmLuckyWheelJewel()
		{
			TogOne.DelOnTog = (IsOn =>
			{
				if (IsOn)
				{
					ShowDraw(1);
				}
			});
			TogTwo.DelOnTog = (IsOn =>
			{
				if (IsOn)
				{
					ShowDraw(2);
				}
			});
			TogThree.DelOnTog = (IsOn =>
			{
				if (IsOn)
				{
					ShowDraw(3);
				}
			});
			BtnBg.DelOnBtn = () =>
			{
				BtnBg.SetEnable(true);
				UIKit.HidePanel<UiLuckyWheelJewel>();
			};
			BtnTips.DelOnBtn = () =>
			{
				VmCenter.GetVm<VmDlgTipsInfoDraw>().ShowUi();
			};
		}
		/// <summary>
		/// Becomes true only after a successful index load in ShowDraw.
		/// </summary>
		public bool once;
		/// <summary>
		/// 打开界面展示
		/// </summary>
		public async void ShowUi()
		{
			UIKit.OpenPanel<UiLuckyWheelJewel>(UILevel.PopUI);
			// The points refresh runs only after the index data has been loaded once, so the first
			// open skips it.
			if (once)
			{
				var data = await WebUtil.ReqPost<InfoJewelDraw>("diamondlottery/get_point", "");
				if (data.success)
				{
					DataMng.mInfoJewelDraw.data.user_point = data.data.user_point;
					DataMng.mInfoJewelDraw.data.today_invite_count = data.data.today_invite_count;
					TxtCoin.Value = $"当前积分：<color=#FF3B5B>{DataMng.mInfoJewelDraw.data.user_point}分</color>";
				}
			}
		}
		/// <summary>
		/// 抽奖
		/// </summary>
		public async void StartDraw()
		{
			// The mask stays up during the draw; it is cleared here on failure, or by
			// ShowDlgResult after success.
			ShowMask.Value = true;
			var reqArgs = $"type={this.TogIndex}";
			this.InfoDrawResult = await WebUtil.ReqPost<InfoJewelDrawResult>("diamondlottery/get_reward", ExternMethod.GetJsonArgs(reqArgs));
			if (this.InfoDrawResult.success)
			{
				// If result_id is not in the tier's list, rollId stays -1, no case matches and
				// RollOne keeps its value.
				var rollId = -1;
				// The primary tier list is the default, covering TogIndex 1 or any value other
				// than 2 or 3.
				var listAll = DataMng.mInfoJewelDraw.data.primary_data.arr_list;
				switch (TogIndex)
				{
					case 2:
						listAll = DataMng.mInfoJewelDraw.data.middle_data.arr_list;
						break;
					case 3:
						listAll = DataMng.mInfoJewelDraw.data.senior_data.arr_list;
						break;
				}
				for (int i = 0; i < listAll.Count; i++)
				{
					if (listAll[i].id == this.InfoDrawResult.data.result_id)
					{
						rollId = i + 1;
						break;
					}
				}
				// Position 1 maps to slot 0 and positions 2 to 8 map to 9 minus the position.
				// Example: a match at index i = 2 gives rollId 3, so RollOne is 6.
				switch (rollId)
				{
					case 1:
						RollOne.Value = 0;
						break;
					case 2:
						RollOne.Value = 7;
						break;
					case 3:
						RollOne.Value = 6;
						break;
					case 4:
						RollOne.Value = 5;
						break;
					case 5:
						RollOne.Value = 4;
						break;
					case 6:
						RollOne.Value = 3;
						break;
					case 7:
						RollOne.Value = 2;
						break;
					case 8:
						RollOne.Value = 1;
						break;
				}
			}
			else
			{
				ShowMask.Value = false;
			}
		}
		/// <summary>
		/// 1，2，3级别界面初始化数据
		/// </summary>
		private async void ShowDraw(int type)
		{
			TogIndex = type;
			// The lambda captures this call's type, so BtnGo shows the cost for the tier last
			// selected.
			BtnGo.DelOnBtn = () =>
			{
				BtnGo.SetEnable(true);
				int needPoint = 0;
				switch (type)
				{
					case 1:
						needPoint = DataMng.mInfoJewelDraw.data.primary_data.need_point;
						break;
					case 2:
						needPoint = DataMng.mInfoJewelDraw.data.middle_data.need_point;
						break;
					case 3:
						needPoint = DataMng.mInfoJewelDraw.data.senior_data.need_point;
						break;
				}
				VmCenter.GetVm<VmDlgTipsOnDraw>().ShowUi(needPoint);
			};
			// A failed reload returns early, leaving the bar and lists unchanged.
			if (DataMng.mInfoJewelDraw.NeedUpdate)
			{
				var data = await WebUtil.ReqPost<InfoJewelDraw>("diamondlottery/index", "");
				if (data.success)
				{
					once = true;
					data.NeedUpdate = false;
					DataMng.mInfoJewelDraw = data;
				}
				else
				{
					return;
				}
			}
			int num = DataMng.mInfoJewelDraw.data.invite_list.Count;
			// The last invite entry's invite_num is taken as the bar's full value, and today's
			// count is capped to it.
			int maxNum = DataMng.mInfoJewelDraw.data.invite_list[num - 1].invite_num;
			int canNum = DataMng.mInfoJewelDraw.data.today_invite_count;
			if (canNum > maxNum)
			{
				canNum = maxNum;
			}
			// Example: canNum 3 and maxNum 10 give a bar 551 × 0.3 = 165.3 wide and 50 high.
			BarProgress.Value = new Vector2(551 * ((float)canNum / maxNum), 50);
			TxtCoin.Value = $"当前积分：<color=#FF3B5B>{DataMng.mInfoJewelDraw.data.user_point}分</color>";
			mListMan.SetListItem<ItemInvite, VmItemStepInvited>(DataMng.mInfoJewelDraw.data.invite_list);
			switch (type)
			{
				case 1:
					ImgDrawBg.Value = "Draw01";
					mList.SetListItem<ItemArrList, VmItemJewelWheel>(DataMng.mInfoJewelDraw.data.primary_data.arr_list);
					break;
				case 2:
					ImgDrawBg.Value = "Draw02";
					mList.SetListItem<ItemArrList, VmItemJewelWheel>(DataMng.mInfoJewelDraw.data.middle_data.arr_list);
					break;
				case 3:
					ImgDrawBg.Value = "Draw03";
					mList.SetListItem<ItemArrList, VmItemJewelWheel>(DataMng.mInfoJewelDraw.data.senior_data.arr_list);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// 展示抽奖结果
		/// </summary>
		public void ShowDlgResult()
		{
			ShowMask.Value = false;
			// Closing the result dialog pops the BlackBg layer.
			CallBack back = () =>
			{
				BlackBg.Pop();
			};
			// Jewels and points come from the reply stored by StartDraw, so this must run after a
			// successful draw.
			MonoSingleton<DataMng>.Instance.FJewel = this.InfoDrawResult.data.user_diamond;
			DataMng.mInfoJewelDraw.data.user_point = this.InfoDrawResult.data.user_point;
			TxtCoin.Value = $"当前积分：<color=#FF3B5B>{DataMng.mInfoJewelDraw.data.user_point}分</color>";
			VmCenter.GetVm<VmDlgGet>().ShowGetJewel(this.InfoDrawResult.data.add_diamond, 0, back);
		}

	}
	public class UiLuckyWheelJewelData : UIPanelData
	{
		public UiLuckyWheelJewelData()
		{
		}
	}
}
