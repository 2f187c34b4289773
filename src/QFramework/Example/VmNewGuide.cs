/*
 * Each Show call saves its step to local user data before opening UiNewGuide, so a restart can
 * resume from the saved step, and each Hide saves the step that follows. int.MaxValue marks the
 * guide as finished and is reached both by HideStep06 and by the skip button.
 */
namespace QFramework.Example
{
	/// <summary>
	/// 新手引导: 每一步显示提示并记下当前步骤 DataMng.mUserData.StepCurNovice, 完成一步后进入下一步
	/// 1 租第一个摊位 2 点击顾客 4 继续租摊位 5 租满摊位 106 外卖 6 提升繁荣度 8 再次提升繁荣度
	/// </summary>
	public class VmNewGuide : VmBase
	{
		public VmString TxtStep = new VmString();
		public VmVec3 PosHand = new VmVec3();
		public VmBool ShowHand = new VmBool();
		public VmBtn BtnSkip = new VmBtn();
		public VmBtn BtnRent = new VmBtn();
		public VmBool ShowRent = new VmBool();

		public VmNewGuide()
		{
			// 跳过引导: 同引导完成的玩家, 去掉页签遮罩, 开始来访客
			BtnSkip.DelOnBtn = () =>
			{
				// Saved as finished before the server is told, then the bottom-tab mask is lifted
				// and NPCs are set from the home data.
				Hide(int.MaxValue);
				WebCenter.SkipNovice();
				BtnSkip.SetEnable();
				VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
				DataMng.Instance.SetNPC(DataMng.Instance.HomeIndex.data.npc_npc);
			};
			// 第1、4步: 租下第一个还没租的摊位, 金币不足时提示
			BtnRent.DelOnBtn = () =>
			{
				// Re-enabled at once because every path below ends the click.
				BtnRent.SetEnable();
				// Takes the first shop in mShops whose status is false; when none is left, the
				// click does nothing.
				var shop = System.Array.Find(ShopMng.Instance.mShops, s => !s.mData.status);
				if (shop == null)
				{
					return;
				}
				if (shop.mData.rent > DataMng.mUserData.Coin)
				{
					Singleton<UiCenter>.Instance.ShowToast("金币不足");
					return;
				}
				WebCenter.ReqBoothHire(shop.mData);
			};
		}

		void Show(int step, string tip, bool hand = false)
		{
			DataMng.mUserData.StepCurNovice = step;
			DataMng.SaveData();
			TxtStep.Value = tip;
			ShowHand.Value = hand;
			// The rent button is shown only for steps 1 and 4.
			ShowRent.Value = step == 1 || step == 4;
			UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI);
		}

		void Hide(int next)
		{
			DataMng.mUserData.StepCurNovice = next;
			DataMng.SaveData();
			UIKit.HidePanel<UiNewGuide>();
		}

		public void ShowStep01()
		{
			Show(1, "点击空地, 租下第一个摊位");
		}

		public void HideStep01()
		{
			Hide(2);
		}

		public void ShowStep02()
		{
			Show(2, "点击顾客, 让他马上吃完", true);
		}

		public void ShowStep03()
		{
			Show(4, "继续租下摊位");
		}

		public void HideStep03()
		{
			Hide(5);
		}

		public void PreShowWaiMai()
		{
			Show(106, "外卖小哥来了, 等外卖做好后点击他");
			SpawnWaiMai.Ins.GetOnNewHand();
		}

		public void ShowStep05()
		{
			Show(6, "按住按钮, 提升繁荣度");
		}

		public void HideStep05()
		{
			Hide(7);
		}

		public void ShowStep06()
		{
			Show(8, "继续提升繁荣度");
		}

		public void HideStep06()
		{
			Hide(int.MaxValue);
		}
	}
}
