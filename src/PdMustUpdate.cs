/*
 * First check procedure: it sends the app version, prefixed with "and", to index/initParams and
 * stores the reply as DataMng.mGlobalParams for later procedures. On success it sets up ads and
 * talk timings, then compares the installed version with the server's forced version. A result of
 * zero or less from CLMath.CompareVersion moves to PdLogin; a positive one shows the forced-update
 * UI and stays here.
 */
using System.Diagnostics;
using CL;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PdMustUpdate : MyProcedure
{
	public int NumMax = 3;
	public int NumCur = 0;

	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
		CheckMust();
	}

	private async void CheckMust()
	{
		{
			DataMng.Instance.mNowVersion = QFramework.MonoSingleton<BridgeAndroid>.Instance.GetNowVersion();
			string sendJson = "{\"app_system\":\"and" + DataMng.Instance.mNowVersion + "\"}";
			Debug.Log("111111111111==>" + !string.IsNullOrEmpty(WebUtil.user_token));
			DataMng.mGlobalParams = await WebUtil.ReqPost<InfoInitParams>("index/initParams", sendJson);
			if (DataMng.mGlobalParams.success)
			{
				QFramework.Singleton<AdsMgr>.Instance.InitAds(DataMng.mGlobalParams);
				DataMng.mGlobalParams.data.SetTalkTime();
				
				Debug.Log("NowVersion:" + DataMng.Instance.mNowVersion);
				Debug.Log("Force Version:" + DataMng.mGlobalParams.data.version);
				var retVersionCheck = CLMath.CompareVersion(DataMng.Instance.mNowVersion,
					DataMng.mGlobalParams.data.version);
				if (retVersionCheck <= 0)
				{
					ChangeState(mProcedureOwner, typeof(PdLogin));
				}//有更新
				else if (retVersionCheck > 0)
				{
					VmCenter.GetVm<VmMustUpdate>().ShowUi();
				}
			}
			else
			{
				// Failed requests are retried until NumCur reaches NumMax, so with NumMax 3 there
				// are at most four requests. After that nothing else happens.
				if (NumCur < NumMax)
				{
					NumCur++;
					CheckMust();
				}
			}
		}
	}
}
