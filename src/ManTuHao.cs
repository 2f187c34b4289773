using CL;
using DragonBones;
using DG.Tweening;
using QF.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;
using static UnityEngine.EventSystems.EventTrigger;
using QFramework.Example;


/// <summary>
/// A wealthy-visitor walker on ChooseMng's NPC path. It has the same branching as the other
/// walkers: a random stop where it links a UiItemGameTuHao and idles, then Restore after a data
/// request at the last point. Awake listens for DragonBones COMPLETE events on its armature.
/// FixedUpdate re-places the UI item every physics step, not only when the camera moves.
/// </summary>
public class ManTuHao : AiBase
{
    [HideInInspector]
    public UnityArmatureComponent mDragonBone;
    /// <summary>
    /// Kept in a field so the same delegate instance stays reachable after it is registered.
    /// </summary>
    ListenerDelegate<EventObject> dbDelegatenew;

    UiItemGameTuHao mUiItem;
    protected override void Awake()
    {
        base.Awake();
        mDragonBone = GetComponentInChildren<UnityArmatureComponent>();
        dbDelegatenew = new ListenerDelegate<EventObject>(OnAnimationEventHandler);
        // Registered in Awake, before Start, so completion events are caught from the first
        // animation on.
        mDragonBone.AddEventListener(EventObject.COMPLETE, dbDelegatenew);
    }

    void OnAnimationEventHandler(string type, EventObject obj)
    {
        Debug.LogError(type + "==" + obj.name);
        if (type == EventObject.COMPLETE)
        {
            var name = obj.armature.animation.lastAnimationName;
            // Only a completed NameAnim_Idle clip chains into the looping walk; any other
            // completed clip is left alone.
            if (name == NameAnim_Idle)
            {
                mDragonBone.animation.Play(NameAnim_Walk, -1);
            }
        }
    }

    protected override TweenCallback GetSelPathCallback()
    {
        return () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            if (ChoosePointPrevious == 0)
            {
                // The max is excluded, so 12 path points give a stop index from 3 to 7.
                IndexWalkPos = Random.Range(3, ChooseMng.Ins.mLisSelPosNPC.Count - 4);
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);

            }
            else if (IndexWalkPos == ChoosePointPrevious)
            {
                mUiItem = QFramework.UIKit.GetPanel<QFramework.Example.UiGameEffect>().GetOneTuHao();
                mUiItem.SetMan(this);
                OnEventFixOnMove(new EventFixOnMove());
                PlayIdle();
            }
            else if (ChoosePointPrevious == IndexWalkPos + 1)
            {
                PlayWalk();
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);
            }
            else if (ChoosePointPrevious == ChooseMng.Ins.mLisSelPosNPC.Count - 1)
            {
                WebCenter.ReqIndexGetNPC();
                Restore();
            }
            else
            {
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);
            }
        };
    }

    protected override void OnEventFixOnMove(EventFixOnMove e)
    {
        base.OnEventFixOnMove(e);
        if (mUiItem.IsNull())
        {
            return;
        }
        Vector3 worldPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector2 uiPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, worldPos, UIRoot.Instance.UICamera, out uiPos);
        // Places the item 300 units above the character in Bg's local space.
        uiPos.y = uiPos.y + 300;
        mUiItem.transform.localPosition = uiPos;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // Until a stop links mUiItem, the IsNull check makes this call do nothing.
        OnEventFixOnMove(new EventFixOnMove());
    }
    public void PlayIdle()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle", -1);
    }

    public void PlayWalk()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play(NameAnim_Walk, -1);
    }
}
