/*
 * Loading procedure that runs the Map scene load and the home index request side by side. It lets
 * the scene activate only once both are done and the bar is full. StepLoadingEnd is a step
 * counter: ReqHomeIndex sets it to 10 on success, and OnUpdate moves it to 20 once the scene load
 * reaches 0.9. It then goes to 30, and to 40 after activation is released. The sceneLoaded
 * callback then switches to PdMain.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PdLoading : MyProcedure
{
	public static bool IsShowOnOpen = false;
	private static int StepLoadingEnd = 0;
	private static float FloatBar =0;
	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
		VmCenter.GetVm<VmLoading>().ShowUi();
        SceneManager.sceneLoaded += OnGameLoad;
		GameMng.Instance.AsyncSceneMap = SceneManager.LoadSceneAsync("Map", LoadSceneMode.Additive);
		//场景资源加载完不让跳转
		GameMng.Instance.AsyncSceneMap.allowSceneActivation = false;
		DataMng.mUserData.ReportJewel();
		ReqHomeIndex();
		StepLoadingEnd = 0;
		FloatBar = 0;
	}

	protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
	{
		base.OnLeave(procedureOwner, isShutdown);
		SceneManager.sceneLoaded -= OnGameLoad;
	}

	protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
		float realElapseSeconds)
	{
		base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
		var vmLoading = VmCenter.GetVm<VmLoading>();
		// The bar climbs 0.05 per update up to 0.8 whatever the step, so it never fills on its
		// own; the last 0.2 is added in step 30.
		if (vmLoading.mPrecent.Value < 0.8f)
		{
			vmLoading.mPrecent.Value += 0.05f;
		}
		switch (StepLoadingEnd)
		{
			case 10:
				// With activation held back, Unity's load progress stops at 0.9, so 0.9 marks the
				// load as done.
				if (GameMng.Instance.AsyncSceneMap.progress >= 0.9f)
					StepLoadingEnd = 20;
				break;
		    case 20:
		        StepLoadingEnd = 30;
		        break;
			case 30:
				// At 0.02 per update, a bar at 0.8 needs about ten more updates to reach 1 before
				// activation is allowed.
				if (vmLoading.mPrecent.Value >= 1)
				{
					StepLoadingEnd = 40;
					GameMng.Instance.AsyncSceneMap.allowSceneActivation = true;
				}
				else //进度条假象 让进度条一直走促进进度条
				{
					vmLoading.mPrecent.Value += 0.02f;
					return;
				}

				break;
		}
	}

	private void OnGameLoad(Scene scene, LoadSceneMode sceneType)
	{
		// This handler fires for any scene load while subscribed, not only Map.
		ChangeState(mProcedureOwner, typeof(PdMain));
	}

	private async void ReqHomeIndex()
	{
		var ret = await WebUtil.ReqPost<InfoHomeIndex>("index/index");
		if (ret.success)
		{
			DataMng.Instance.HomeIndex = ret;
			//第一次打开游戏，生成数据
			CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
			// Booth data is built from the server reply only when no booth list is saved yet;
			// otherwise the stored list is kept.
			if (DataMng.Instance.mUserInfo.boothList == null || DataMng.Instance.mUserInfo.boothList.Count <= 0)
			{
				for (var i = 0; i < ret.data.booth.Count; i++)
				{
					// itemMax is star_level clamped to the last index of that booth's star table.
					// With 5 entries, star_level 2 gives 2 and star_level 7 gives 4. booth_level
					// needs an entry for each booth index.
					int itemMax = DataMng.mGlobalParams.data.booth_level[i].booth_star.Count - 1;
					if (ret.data.booth[i].star_level < DataMng.mGlobalParams.data.booth_level[i].booth_star.Count)
						itemMax = ret.data.booth[i].star_level;
					ret.data.booth[i].next_cooking_seconds =
						DataMng.mGlobalParams.data.booth_level[i].booth_star[itemMax].sub_cooking_seconds;
					ret.data.booth[i].next_reception =
						DataMng.mGlobalParams.data.booth_level[i].booth_star[itemMax].add_reception;
					ret.data.booth[i].next_selling_price =
						DataMng.mGlobalParams.data.booth_level[i].booth_star[itemMax].coin_income_speed;
				}
				DataMng.Instance.mUserInfo.boothList = ret.data.booth;
				//设置费用等级
				for (var i = 0; i < DataMng.Instance.mUserInfo.boothList.Count; i++)
				{
					DataMng.Instance.mUserInfo.boothList[i].level_fee =
						DataMng.Instance.GetCoinByLevel(DataMng.Instance.mUserInfo.boothList[i].level,
							DataMng.Instance.mUserInfo.boothList[i].type);
					DataMng.Instance.mUserInfo.boothList[i].next_star_level =
						DataMng.Instance.GetNextLvByLevel(DataMng.Instance.mUserInfo.boothList[i].level,
							DataMng.Instance.mUserInfo.boothList[i].type);
				}
				
				CL.DataBase.Save(DataMng.Instance.mUserInfo);
			}
			StepLoadingEnd = 10;
		}
		else
		{
			// On failure the request is repeated with no retry limit or delay.
			ReqHomeIndex();
		}
	}
}
