/*
 * A pooled button for a waiting ManXueZhe NPC; a click opens the question view through UiCenter.
 * SetMan starts a wait; if it runs out without a click, or EventEndQuestion arrives, the NPC walks
 * on to its next position and the item calls Restore.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CL;
using FrameWork;
using QFramework;

public class UiItemGameXueZhe : PoolObj
{
    public Button BtnClick;

    ManXueZhe mMan;

    bool IsClick;

    protected override void Start()
    {
        TypeEventSystem.Register<EventEndQuestion>(OnEventEndQuestion);

        BtnClick.onClick.AddListener(() =>
        {
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            IsClick = true;
            Singleton<UiCenter>.Instance.ShowQuestion();
        });
    }

    protected override void OnDestroy()
    {
        TypeEventSystem.UnRegister<EventEndQuestion>(OnEventEndQuestion);
    }
    void OnEventEndQuestion(EventEndQuestion e)
    {
        // Every registered item receives the event; items with no NPC return here, so an ended
        // visit is not ended twice.
        if (mMan == null)
        {
            return;
        }
        // Stops the pending timeout so it cannot end the visit again after Restore.
        CancelInvoke("LeaveAfterLeave");
        mMan.PlayWalk();
        // IndexWalkPos + 1 must be a valid index into mLisSelPosNPC.
        mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
        Restore();
        mMan = null;
    }
    public void SetMan(ManXueZhe man)
    {
        mMan = man;
        IsClick = false;
        // Invoke's delay is in seconds; a click before it fires makes LeaveAfterLeave return, so
        // then only the event ends the visit.
        Invoke("LeaveAfterLeave", mMan.TimeWait);
    }

    /// <summary>
    /// 退场
    /// </summary>
    void LeaveAfterLeave()
    {
        if(IsClick)
        {
            return;
        }
        OnEventEndQuestion(new EventEndQuestion());
    }
}
