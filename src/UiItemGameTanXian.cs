/*
 * A pooled button that stands in for a waiting ManTanXian NPC and opens UiExlporeView on click.
 * SetMan starts a wait; when it runs out without a click, or when EventEndTanXian arrives, the NPC
 * walks to its next position and the item calls Restore.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CL;
using FrameWork;
using QFramework;
using QFramework.Example;

public class UiItemGameTanXian : PoolObj
{
    public Button BtnClick;

    ManTanXian mMan;

    bool IsClick;

    protected override void Start()
    {
        TypeEventSystem.Register<EventEndTanXian>(OnEventEndTanXian);

        BtnClick.onClick.AddListener(() => 
        { MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            IsClick = true;
            BlackBg.Push<UiExlporeView>();
        });
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        TypeEventSystem.UnRegister<EventEndTanXian>(OnEventEndTanXian);
    }

    public void SetMan(ManTanXian man)
    {
        mMan = man;
        IsClick = false;
        // Invoke's delay is in seconds; resetting IsClick first keeps a click from the item's
        // earlier use from blocking this NPC's timeout.
        Invoke("LeaveAfterLeave", mMan.TimeWait);
    }

    void OnEventEndTanXian(EventEndTanXian e)
    {
        // Each item registers its own handler in Start, so one event reaches all of them; items
        // without an NPC return here.
        if (mMan == null)
        {
            return;
        }
        // Cancels the pending timeout so it cannot fire after this item has been restored.
        CancelInvoke("LeaveAfterLeave");
        mMan.PlayWalk();
        // IndexWalkPos + 1 must be a valid index into mLisSelPosNPC.
        mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
        mMan = null;
        Restore();
    }


    void LeaveAfterLeave()
    {
        if (IsClick)
        {
            return;
        }
        OnEventEndTanXian(new EventEndTanXian());
    }
}
