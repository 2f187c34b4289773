/*
 * A pooled button for a waiting ManTuHao NPC; a click opens the millionaire view through WebCenter
 * and idles the NPC. SetMan starts a wait; if it runs out without a click, or EventEndTuHao
 * arrives, the NPC walks on to its next position and the item calls Restore.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CL;
using FrameWork;
using QFramework;

public class UiItemGameTuHao : PoolObj
{
    public Button BtnClick;

    ManTuHao mMan;

    bool IsClick;

    protected override void Start()
    {
        TypeEventSystem.Register<EventEndTuHao>(OnEventEndTuHao);

        BtnClick.onClick.AddListener(() =>
        {
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            IsClick = true;
            Singleton<WebCenter>.Instance.ShowMillionaire();
            // After a click the timeout no longer ends the visit, so the NPC stays idle until
            // EventEndTuHao.
            mMan.PlayIdle();
        });
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        TypeEventSystem.UnRegister<EventEndTuHao>(OnEventEndTuHao);
    }

    public void SetMan(ManTuHao man)
    {
        mMan = man;
        IsClick = false;
        // Invoke's delay is in seconds; IsClick is reset so a click from the previous NPC does not
        // carry over.
        Invoke("LeaveAfterLeave", mMan.TimeWait);
    }

    void OnEventEndTuHao(EventEndTuHao e)
    {
        // Every registered item receives the event; ones with no NPC assigned ignore it.
        if (mMan == null)
        {
            return;
        }
        CancelInvoke("LeaveAfterLeave");
        mMan.PlayWalk();
        mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
        // Clearing mMan makes a later event or timeout return early.
        mMan = null;
        Restore();
    }


    void LeaveAfterLeave()
    {
        if (IsClick)
        {
            return;
        }
        OnEventEndTuHao(new EventEndTuHao());
    }
}
