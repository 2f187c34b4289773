/*
 * EventProcedure carries the procedure type to switch to, and MyProcedure is the base that listens
 * for it. MyProcedure subscribes on enter and unsubscribes on leave, so only the active procedure
 * acts on the event, calling ChangeState with the stored owner. PdAppStart derives from
 * ProcedureBase directly and so ignores the event.
 */
using System;
using System.Diagnostics;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class EventProcedure
{
	public Type Procedure;
}

public class MyProcedure : ProcedureBase
{
	protected IFsm<IProcedureManager> mProcedureOwner;

	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
		mProcedureOwner = procedureOwner;
		TypeEventSystem.Register<EventProcedure>(OnJump2Preload);
	}

	protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
	{
		base.OnLeave(procedureOwner, isShutdown);
		TypeEventSystem.UnRegister<EventProcedure>(OnJump2Preload);
	}

	protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
		float realElapseSeconds)
	{
		base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
	}

	private void OnJump2Preload(EventProcedure p)
	{
		ChangeState(mProcedureOwner, p.Procedure);
	}
}

public class PdAdsOnStart : MyProcedure
{
}

public class PdAppStart : ProcedureBase
{
}

public class PdGame : MyProcedure
{
}
