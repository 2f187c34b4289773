/*
 * A courier walker that moves one point at a time along ChooseMng's NPC path. At each arrival the
 * callback re-sorts by height and branches on the point just reached. At point 0 it picks a random
 * stop and moves on. At the stop it takes a UI item from UiGameEffect, links itself to it, sets
 * the item's position and idles without moving further. At the last point it requests NPC data and
 * calls Restore.
 */
using CL;
using DG.Tweening;
using DragonBones;
using QF.Extensions;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class ManKuaiDi : AiBase
{
    UiItemGameKuaiDi mUiItem;
    protected override TweenCallback GetSelPathCallback()
    {
        return () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            if (ChoosePointPrevious == 0)
            {
                // The max is excluded, so with 12 path points the stop is one of 3 to 7. This
                // keeps the stop clear of both ends.
                IndexWalkPos = Random.Range(3, ChooseMng.Ins.mLisSelPosNPC.Count - 4);
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);

            }
            else if (IndexWalkPos == ChoosePointPrevious)
            {
                mUiItem = QFramework.UIKit.GetPanel<QFramework.Example.UiGameEffect>().GetOneKuaiDi();
                OnEventFixOnMove(new EventFixOnMove());
                mUiItem.SetMan(this);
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
        // Places the item 350 units above the character in Bg's local space. It runs again on
        // every camera move so the item follows.
        uiPos.y = uiPos.y + 350;
        mUiItem.transform.localPosition = uiPos;
    }
    void PlayIdle()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle", -1);
    }

    public void PlayWalk()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play(NameAnim_Walk, -1);
    }
}
