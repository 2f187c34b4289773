/*
 * Backs one diamond-task row: the constructor wires the watch, claim and invite buttons, and
 * SetItem copies an ItemDiamond into display values and picks which single action button to show.
 */
namespace QFramework.Example
{
	/// <summary>
	/// 钻石任务行: 分享任务去邀请, 视频任务看广告, 完成后领取, 已领取的显示已领取
	/// </summary>
	public class VmItemDiamonds : VmBase
	{
		public VmString Icon = new VmString();
		public VmString Name = new VmString();
		public VmString TxtProgress = new VmString();
		public VmBool ShowTxtProgress = new VmBool();
		public VmString RewardDiamondNum = new VmString();
		public VmFloat Bar = new VmFloat();
		public VmBool ShowBar = new VmBool();
		public VmBtn BtnGo = new VmBtn();
		public VmBool ShowBtnGo = new VmBool();
		public VmBool ShowBtnIsReceive = new VmBool();
		public VmBtn BtnWatch = new VmBtn();
		public VmBool ShowBtnWatch = new VmBool();
		public VmBtn BtnInvet = new VmBtn();
		public VmBool ShowBtnInvet = new VmBool();
		public VmBtn BtnGet = new VmBtn();
		public VmBool ShowBtnGet = new VmBool();
		public VmBool ShowIconReward = new VmBool();
		public VmBool ShowTxtReward = new VmBool();
		public VmString TxtTip = new VmString();
		public VmBool ShowTxtTip = new VmBool();

		public VmItemDiamonds()
		{
			BtnWatch.DelOnBtn = () =>
			{
				// Read at click time, so the button acts on the item bound most recently.
				var item = GetItem<ItemDiamond>();
				// The button is passed to the ad so a failed or timed-out ad re-enables it; on
				// reward, the diamond request gets the task id and the ad id.
				AdsMgr.Instance.ShowAdsForReward(item.ads_id, id => WebCenter.ReqDiamondGetWatch(BtnWatch, item.id, id), BtnWatch);
			};
			BtnGet.DelOnBtn = () => { WebCenter.ReqDiamondGet(BtnGet, GetItem<ItemDiamond>().id); };
			BtnInvet.DelOnBtn = () => { UiCenter.Instance.ShowInviteFriend(BtnInvet); };
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			var item = val as ItemDiamond;
			Icon.Value = item.thumb;
			Name.Value = item.title;
			RewardDiamondNum.Value = "+" + item.reward;
			ShowIconReward.Value = ShowTxtReward.Value = item.reward > 0;
			TxtProgress.Value = $"{item.finish_num}/{item.complete_num}";
			// For example, 3 of 5 gives 0.6; a complete_num of 0 gives 0 and hides both the bar
			// and the progress text.
			Bar.Value = item.complete_num > 0 ? (float)item.finish_num / item.complete_num : 0;
			ShowBar.Value = ShowTxtProgress.Value = item.complete_num > 0;
			TxtTip.Value = item.description;
			ShowTxtTip.Value = !string.IsNullOrEmpty(item.description);

			// 1 分享 2 看视频 3 激励视频 4 每阶段奖励: 已领取 > 可领取 > 去完成
			bool received = item.is_receive == 1;
			// With complete_num 0 and a non-negative finish_num, every unreceived task is
			// claimable at once.
			bool canGet = !received && item.finish_num >= item.complete_num;
			ShowBtnIsReceive.Value = received;
			ShowBtnGet.Value = canGet;
			// Task type 4 gets neither the invite nor the watch button, and the go button is never
			// shown here.
			ShowBtnInvet.Value = !received && !canGet && item.task_type == "1";
			ShowBtnWatch.Value = !received && !canGet && (item.task_type == "2" || item.task_type == "3");
			ShowBtnGo.Value = false;
			// Re-enables buttons that an earlier click left disabled once fresh data is set.
			BtnGet.SetEnable();
			BtnWatch.SetEnable();
			BtnInvet.SetEnable();
		}
	}
}
