/*
 * Base for pooled characters that walk along waypoints. SetSrartPos or SetNextPos stores the
 * point's Index in ChoosePointPrevious, then SetMovePos chains the chosen positions into one
 * DOTween sequence. When the sequence ends, it runs the callback from GetSelPathCallback, so
 * subclasses treat ChoosePointPrevious as the point just reached. Here that callback is null.
 * Start registers OnEventFixOnMove for EventFixOnMove and OnDestroy unregisters it; the handler
 * does nothing in this class.
 */
using CL;
using DragonBones;
using DG.Tweening;
using QFramework;
using UnityEngine;


public class AiBase : PoolObj
{
    [HideInInspector]
    public float Speed = 1.0f;
    public int IndexWalkPos;
    public float TimeWait;
    protected int ChoosePointPrevious;


    Sequence mSeq;
    protected const string NameAnim_Idle = "zd";
    protected const string NameAnim_Walk = "walk";
    protected const string NameAnim_Click = "dc";


    public UnityArmatureComponent armatureComp;
    protected override void Start()
    {
        base.Start();
        TypeEventSystem.Register<EventFixOnMove>(OnEventFixOnMove);
        // Sorting order falls as y rises: at y = 2 the order is 5000 - 200 = 4800, so characters
        // lower on screen draw in front.
        SetSortOrder((int)(5000 - 100 * transform.position.y));
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        TypeEventSystem.UnRegister<EventFixOnMove>(OnEventFixOnMove);
    }

    public void SetNextPos(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        // The integer Random.Range excludes its max, so rnd is a valid index from 0 to Count - 1.
        int rnd = Random.Range(0, cp.LisPos.Count);
        SetMovePos(GetSelPathCallback(), cp.LisPos[rnd]);
    }

    protected virtual TweenCallback GetSelPathCallback()
    {
        return null;
    }

    public virtual void SetSrartPos(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        SetMovePos(GetSelPathCallback(), cp.LisPos.RollOneByArr<Vector3>());
    }

    public void SetMovePos(TweenCallback tweenCallback, params Vector3[] pos)
    {
        // Killing the running sequence first lets a new path replace the old one instead of both
        // driving the transform.
        mSeq.Kill(false);
        mSeq = DOTween.Sequence();
        Vector3 prevPos = transform.localPosition;
        for (int i = 0; i < pos.Length; i++)
        {
            // Duration is distance over Speed, so every leg moves at the same pace; Speed must not
            // be zero. Each leg is measured from the previous waypoint in the tween's local space.
            float time = Vector3.Distance(prevPos, pos[i]) / Speed;
            prevPos = pos[i];
            mSeq.Append(transform.DOLocalMove(pos[i], time)
                  .SetEase(Ease.Linear));
            // Facing is worked out when each leg is queued, from the current world x, not when
            // that leg plays. A target to the left gives a positive difference and keeps scale.x
            // positive.
            SetFaceDirection(transform.position.x - pos[i].x);
        }
        mSeq.AppendCallback(tweenCallback);
        mSeq.PlayForward();
    }



    protected virtual void OnEventFixOnMove(EventFixOnMove e)
    {

    }


    public void SetSortOrder(int order)
    {
        GetComponentInChildren<UnityArmatureComponent>().sortingOrder = order;
    }

    protected void PlayAnim(string name, float speed = 1.0f)
    {
        // Skips the crossfade when this animation was the last one started, so repeated calls
        // don't restart it. Otherwise it fades in over 0.25 s.
        if (armatureComp.animation.lastAnimationName != name)
        {
            armatureComp.animation.FadeIn(name, 0.25f, 0, 0, null, AnimationFadeOutMode.SameLayerAndGroup);
        }
    }

    public void SetFaceDirection(float direction)
    {
        Vector3 scale = transform.localScale;
        // Keeps the size of the x scale and takes only its sign from direction; Mathf.Sign(0) is
        // 1, so zero faces positive.
        scale.x = Mathf.Abs(scale.x) * Mathf.Sign(direction);
        transform.localScale = scale;
    }
}
