/*
 * Procedure that shows the resource loading panel and advances a progress bar by 0.01 per update.
 * Once the bar reaches 0.7 it sends an EventProcedure to PdMain, which this procedure's own
 * MyProcedure handler acts on. Leaving the procedure hides the panel.
 */
using System;
using System.Diagnostics;
using CL;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PdPreload : MyProcedure
{
	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
		UIKit.OpenPanel<UiLoadingRes>();
	}

	protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
		float realElapseSeconds)
	{
		base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
		var vmBar = VmCenter.GetVm<VmLoadingRes>().mBarPrecent;
		// From an empty bar this takes about 70 updates. The event is sent on each update at or
		// above 0.7 until the state changes.
		if (vmBar.Value < 0.7f)
		{
			vmBar.Value += 0.01f;
		}
		else
		{
			TypeEventSystem.Send(new EventProcedure() {Procedure = typeof(PdMain)});
		}
	}

	protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
	{
		base.OnLeave(procedureOwner, isShutdown);
		UIKit.HidePanel<UiLoadingRes>();
	}

	private async void CheckMust()
	{
		var version = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoCheckVersion>("systems/get_version");
		Debug.Log(version.data.version);
		if (1 == version.code && DataMng.Instance.mResConfig.VersionAbAndroid > -1)
		{
			if (await ToolsHotUpdata.LoadZipAsync("http://203.0.113.162/AssetBundles.zip"))
			{
				DataMng.Instance.mResConfig.VersionAbAndroid = 1;
				CL.DataBase.Save(DataMng.Instance.mResConfig);
				Debug.Log("Ads");
			}
			else
			{
				Debug.Log("资源加载有误");
			}
		}
	}
}
