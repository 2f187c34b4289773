/*
 * An explorer walker on ChooseMng's NPC path with the same branch logic as the courier. Its
 * Collider2D is off while it walks and on only once it idles at the random stop, so it can be
 * clicked only there. At the stop it links a UI item from UiGameEffect's GetOneTanSuo. At the last
 * point it requests NPC data and calls Restore.
 */
using CL;
using DG.Tweening;
using DragonBones;
using QF.Extensions;
using QFramework;
using QFramework.Example;
using UnityEngine;


public class ManTanXian : AiBase
{
    UiItemGameTanXian mUiItem;
    protected override TweenCallback GetSelPathCallback()
    {
        return () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            if (ChoosePointPrevious == 0)
            {
                PlayWalk();
                // Disabled at the start so clicks can't reach the character while it is walking.
                GetComponent<Collider2D>().enabled = false;
                // The exclusive max means 12 points give a stop from 3 to 7.
                IndexWalkPos = Random.Range(3, ChooseMng.Ins.mLisSelPosNPC.Count - 4);
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);
            }
            else if (IndexWalkPos == ChoosePointPrevious)
            {
                PlayIdle();
                mUiItem = QFramework.UIKit.GetPanel<QFramework.Example.UiGameEffect>().GetOneTanSuo();
                mUiItem.SetMan(this);
                OnEventFixOnMove(new EventFixOnMove());
                // The collider is turned on again only after the UI item is linked and positioned.
                GetComponent<Collider2D>().enabled = true;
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
        // Puts the item 300 units above the character in Bg's local space; it is repositioned on
        // each camera move.
        uiPos.y = uiPos.y + 300;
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
