/*
 * Pooled click target for a courier NPC. SetMan arms a timeout of the man's TimeWait, and one
 * click opens the EMS view. An EventEndKuaiDi event, or the timeout if nobody clicked, sends the
 * man walking to his next selected point. Either way the item then returns to the pool.
 */
using CL;
using DG.Tweening;
using QFramework;
using QFramework.Example;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

public class UiItemGameKuaiDi : PoolObj
{
	public Button BtnClick;
	private bool IsEnable = true;
	private ManKuaiDi mMan;
	private bool IsClick = false;
	protected override void Start()
	{
		TypeEventSystem.Register<EventEndKuaiDi>(OnEventEndKuaiDi);

		BtnClick.onClick.AddListener(() =>
		{
			MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
			if (!IsEnable)
			{
				return;
			}
			// Blocks repeated clicks until SetMan re-arms the item.
			IsEnable = false;
			IsClick = true;
			
			Singleton<UiCenter>.Instance.ShowEMSView();
		});
	}



	protected override void OnDestroy()
	{
		TypeEventSystem.UnRegister<EventEndKuaiDi>(OnEventEndKuaiDi);
		base.OnDestroy();
	}

	public void SetMan(ManKuaiDi man)
	{
		mMan = man;
		IsClick = false;
		IsEnable = true;
		Invoke(nameof(LeaveAfterLeave),mMan.TimeWait);
	}

	private void LeaveAfterLeave()
	{
		if (IsClick)
		{
			return;
		}
		OnEventEndKuaiDi(new EventEndKuaiDi());
	}

	private void OnEventEndKuaiDi(EventEndKuaiDi e)
	{
		// After release mMan is null, so later end events do nothing.
		if (mMan == null)
		{
			return;
		}
		CancelInvoke(nameof(LeaveAfterLeave));
		mMan.PlayWalk();
		// The man moves on to the entry after his current IndexWalkPos.
		mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
		mMan = null;
		
		Restore();
	}
	
}
