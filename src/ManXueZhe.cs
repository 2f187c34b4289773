/*
 * A scholar walker on ChooseMng's NPC path. Unlike the other walkers, it switches animation
 * through AiBase.PlayAnim with a crossfade, and a clip already playing is not restarted. It starts
 * walking as soon as it is placed, idles at a random stop with a linked UiItemGameXueZhe, and at
 * the last point requests NPC data and calls Restore.
 */
using CL;
using DG.Tweening;
using DragonBones;
using QF.Extensions;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;


public class ManXueZhe : AiBase
{
    UiItemGameXueZhe mUiItem;
    public override void SetSrartPos(ChoosePoint cp)
    {
        // The walk animation is set before base starts the tween, so movement never begins in the
        // idle pose.
        PlayAnim(NameAnim_Walk);
        base.SetSrartPos(cp);
    }

    protected override TweenCallback GetSelPathCallback()
    {
        return () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            if (ChoosePointPrevious == 0)
            {
                // The max is excluded, so with 12 points the stop is one of 3 to 7.
                IndexWalkPos = Random.Range(3, ChooseMng.Ins.mLisSelPosNPC.Count - 4);
                SetNextPos(ChooseMng.Ins.mLisSelPosNPC[ChoosePointPrevious + 1]);

            }

            else if (IndexWalkPos == ChoosePointPrevious)
            {
                // Plays the "zd" idle clip via crossfade, unlike PlayWalk's direct Play.
                PlayAnim(NameAnim_Idle);
                mUiItem = QFramework.UIKit.GetPanel<QFramework.Example.UiGameEffect>().GetOneXueZhe();
                mUiItem.SetMan(this);
                OnEventFixOnMove(new EventFixOnMove());
            }
            else if (ChoosePointPrevious == IndexWalkPos + 1)
            {
                PlayAnim(NameAnim_Walk);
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

    public void PlayWalk()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play(NameAnim_Walk, -1);
    }
}
