/*
 * Main procedure that builds the game screen on entry and then runs one follow-up action through
 * the LoadStep counter. OnEnter starts the timer, audio and optional splash ad, opens the main
 * panels, and applies the new-player guide state through HandleNewGuide. It picks step 2 when
 * authentication is required but missing, and step 1 otherwise. OnUpdate runs the chosen step
 * once: step 1 fetches notices, step 2 shows the authentication dialog, and step 3 removes the
 * black background and fetches notices.
 */
using System;
using System.Diagnostics;
using CL;
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityEngine;
using QFramework;
using QFramework.Example;
using Debug = UnityEngine.Debug;

public class PdMain : MyProcedure
{
	public static int LoadStep = 0;

	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		// LoadStep is static and is reset before anything else, so a value left from a previous
		// visit cannot run again.
		LoadStep = 0;
		base.OnEnter(procedureOwner);
		QFramework.MonoSingleton<MyTimer>.Instance.OnSingletonInit();
		AudioInit(); 
		if (PdLogin.IsShowSpalsh)
		{
			QFramework.Singleton<AdsMgr>.Instance.ShowSplashAd();
		}

		UIKit.HidePanel<UiLoading>();
		UIKit.OpenPanel<UiGameEffect>(UILevel.Bg);
		VmCenter.GetVm<VmBottomToggles>().ShowUiBottom();
		UIKit.OpenPanel<UiNewGameMain>();
		HandleNewGuide();
		VmCenter.GetVm<VmNewGameMain>().ShowGameMain();
		VmCenter.GetVm<VmNewGameMain>().ShowOnEnter();
		//玩法
		QFramework.MonoSingleton<MyTimer>.Instance.SetTalkOnBooth();
		QFramework.MonoSingleton<MyTimer>.Instance.SetTalkOnAi();
		//缺少认证
		if (!DataMng.Instance.HomeIndex.data.is_auth &&
		    DataMng.mGlobalParams.data.is_open_authentication)
			LoadStep = 2;
		else
			LoadStep = 1;
	}

	protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
		float realElapseSeconds)
	{
		base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
		switch (LoadStep)
		{
			case 1:
				// Each case sets LoadStep to -1 before acting, so the action runs on one update
				// only. -1 then becomes -2, which no case handles.
				LoadStep = -1;
				 QFramework.Singleton<WebCenter>.Instance.AsyncNewNotice();
				break;
			
			case 2:
				LoadStep = -1;
				VmCenter.GetVm<VmDlgAuthen>().ShowUi();
				break;
			// Steps 3 and 4 are never chosen in this class; LoadStep is public so other code can
			// set them.
			case 3:
				BlackBg.Pop();
				LoadStep = -1;
				 QFramework.Singleton<WebCenter>.Instance.AsyncNewNotice();
				break;
			case 4:
				LoadStep = -1;
				break;
			case -1:
				LoadStep = -2;
				break;
		}
	}

	protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
	{
		base.OnLeave(procedureOwner, isShutdown);
	}

	void AudioInit()
	{
		CL.DataBase.Read(ref DataMng.Instance.mMusicConfig);
		AudioManager.Instance.ActiveAudioManager();
		// Background music is on only when the saved bgm setting equals 1.
		AudioManager.SetActive(DataMng.Instance.mMusicConfig.bgm == 1);
	}

	public void HandleNewGuide()
	{
		Debug.Log("GreenHand=>" + JsonUtility.ToJson(DataMng.Instance.HomeIndex.data));
		// Players past the guide get every booth opened, the NPC and activity state loaded, and
		// StepCurNovice set to Int32.MaxValue. The high-prosperity guide branch below uses the
		// same value to mark the guide finished. Every branch sets the booth status flags before
		// calling ShopMng.ChangeByData.
		if (!DataMng.Instance.IsGreenHand())
		{
			//导入商店
			foreach (var item in DataMng.Instance.mUserInfo.boothList)
			{
				item.status = true;
			}

			ShopMng.Instance.ChangeByData();
			
			DataMng.Instance.SetNPC(DataMng.Instance.HomeIndex.data.npc_npc);
			VmCenter.GetVm<VmNewGameMain>().IsShowActivite.Value = DataMng.Instance.HomeIndex.data.user_data.is_limit_activity;
			VmCenter.GetVm<VmNewGameMain>().GoShowNormal.Value = true;
			DataMng.mUserData.StepCurNovice = Int32.MaxValue;
		}
		else
		{
			VmCenter.GetVm<VmNewGameMain>().ShowProsperity();
			VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = true;
			//未聚满人气地产
			if (DataMng.mUserData.Prosperity < 100)
			{
				
				// Below 100 prosperity, the guide resumes at step 5 if every booth is rented.
				// Otherwise all booths are closed and the guide starts at step 1.
				if (ShopMng.Instance.IsAllRent())
				{
					//导入商店
					foreach (var item in DataMng.Instance.mUserInfo.boothList)
					{
						item.status = true;
					}

					ShopMng.Instance.ChangeByData();

					VmCenter.GetVm<VmNewGuide>().ShowStep05();

				}
				else
				{
					foreach (var item in DataMng.Instance.mUserInfo.boothList)
					{
						item.status = false;
					}

					ShopMng.Instance.ChangeByData();
					VmCenter.GetVm<VmNewGuide>().ShowStep01();
				}
			}
			else
			{
				//导入商店,全开启
				foreach (var item in DataMng.Instance.mUserInfo.boothList)
				{
					item.status = true;
				}

				ShopMng.Instance.ChangeByData();
				DataMng.mUserData.StepCurNovice = Int32.MaxValue;
				// With 100 or more prosperity the guide is done. A positive rand_num sets the NPC
				// and shows the sell view; otherwise step 5 is shown.
				if (DataMng.Instance.HomeIndex.data.possession.rand_num > 0)
				{
					DataMng.Instance.SetNPC(DataMng.Instance.HomeIndex.data.npc_npc);
					if (DataMng.HasNPC)
					{
						DataMng.HasNPC = false;
					}
					UiCenter.Instance.ShowSellView();
				}
				else
				{
					VmCenter.GetVm<VmNewGuide>().ShowStep05();
				}
			}
		}
		
	}

	public void DelOnNewHand()
	{
	   
	}

	
}
