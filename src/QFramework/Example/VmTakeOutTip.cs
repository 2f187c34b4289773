/*
 * View model for the takeout tip popup. ShowUi pushes the popup, plays a reward sound and builds
 * the tip from NPC 1's reward. Watching reward ad 3 leads to UpOnWeb, which pops the popup and
 * decrements the local NPC count. UpOnWeb then opens the reward panel with NumAdd and reports the
 * ad id to the server.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmTakeOutTip : VmBase
	{
		public float NumAdd ;
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnWatch = new VmBtn();
		public VmString TxtTip = new VmString();
		public VmString Icon = new VmString();
		public VmTakeOutTip()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndTakeOut>();
			};
			BtnWatch.DelOnBtn = () =>
			{
				// The callback receives the ad id, reports it, and then re-enables the watch
				// button.
				AdsMgr.Instance.ShowAdsForReward(3, (id) =>
				{
					UpOnWeb(id);
					BtnWatch.SetEnable(true);
				}, BtnWatch, null);
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiTakeOutTip>(UILevel.PopUI, null, UILevel.PopUI);
			CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetReward, 1f, false);
			// Stores the raw reward so UpOnWeb can hand the same amount to the reward panel.
			NumAdd = MonoSingleton<DataMng>.Instance.HomeIndex.GetNpcReward(1).num;
			string str = MonoSingleton<DataMng>.Instance.Coin2Str(MonoSingleton<DataMng>.Instance.GetCoinRate(NumAdd), 0);
			// Wraps the formatted amount in a rich-text color tag for the Text component.
			TxtTip.Value = $"这单外卖获得了<color=#D4332B>{str}金币</color>收益";
		}

		public async void UpOnWeb(string id)
		{
			BlackBg.Pop();
			// Decrements the local count before the server report, regardless of whether the
			// report succeeds.
			DataMng.mUserData.NumNpc[1]--;
			VmCenter.GetVm<VmTakeoutGet>().ShowTakeoutGet(NumAdd, "");

			ParamTiny paramObj = new ParamTiny();
			paramObj.ads_id = id;
			InfoTiny info = await WebUtil.ReqPost<InfoTiny>("report/get_waimai_reward", paramObj.ToJson());
			// On failure nothing further happens; on success the response data goes to
			// CheckForAds.
			if (info.success)
			{
				MonoSingleton<DataMng>.Instance.CheckForAds(info.data);
			}
		}
	}
}
