/*
 * Drives a pooled delivery character along one of six shop routes. It waits at the shop while a
 * food counter fills, then walks on to the route's end. Each SetPathShopNN call stores the target
 * point's Index and tweens to that point's first position. The arrival callback then recurses with
 * the next entry of the matching ChooseMng list, stops to collect food, or at index 5 calls
 * WebCenter.ReqIndexGetNPC and Restore. While collecting, a repeating 0.1-second timer counts
 * items against a deadline and updates a UI badge that EventFixOnMove keeps above the character.
 * SetToEnd resumes the route from the point after the stop, so SetPathByShop must set the shop
 * index first.
 */
using CL;
using DG.Tweening;
using DragonBones;
using QFramework;
using QFramework.Example;
using System;
using UnityEngine;
public class ManWaiMai : PoolObj
{
    [HideInInspector]
    public float Speed = 1;
    public float TimeWait = 0f;

    /// <summary>
    /// Route number 0–5 set by SetPathByShop; SetToEnd uses it to pick which SetPathShopNN and
    /// ChooseMng list to resume with.
    /// </summary>
    private int IndexShop;
    /// <summary>
    /// Created in SetPathByShop and attached in PlayClick, so PlayClick needs SetPathByShop to have
    /// run first or it registers a null listener.
    /// </summary>
    private DragonBones.ListenerDelegate<DragonBones.EventObject> dbDragon;
    /// <summary>
    /// Runs when the clicked armature animation raises its COMPLETE event, returning the character
    /// to the idle loop.
    /// </summary>
    private void OnDragonEventHand(string type, DragonBones.EventObject obj)
    {
        PlayIdle();
    }
    public void SetPathByShop(int index)
    {
        IndexShop = index;
        dbDragon = new DragonBones.ListenerDelegate<DragonBones.EventObject>(OnDragonEventHand);
    }

    protected override void Start()
    {
        base.Start();

        TypeEventSystem.Register<EventFixOnMove>(OnEventFixOnMove);
        // Lower characters get higher sorting orders so they draw in front, e.g. y = 2.5 gives
        // 5000 - 250 = 4750 and y = -1 gives 5100; the int cast truncates.
        SetSortOrder((int)(5000 - 100 * transform.position.y));
    }
    protected override void OnDestroy()
    {
        TypeEventSystem.UnRegister<EventFixOnMove>(OnEventFixOnMove);
        base.OnDestroy();
    }
    /// <summary>
    /// Index of the point most recently targeted; arrival callbacks and SetToEnd add 1 to it to get
    /// the next list entry.
    /// </summary>
    private int ChoosePointPrevious;

    /// <summary>
    /// Only one movement sequence runs at a time; SetMovePos kills the previous one before building
    /// a new one.
    /// </summary>
    Sequence mSeq;

    /// <summary>
    /// ChoosePoint 是结束位置
    /// </summary>
    public void SetPathShop00(ChoosePoint cp)
    {
        // Stored before the tween starts, so the callback reads the index of the point just
        // reached.
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            // Sorting order is recomputed on each arrival because y has changed during the walk.
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            // On routes 0, 2 and 4 the shop stop is at index 2; on routes 1, 3 and 5 it is at
            // index 4. Index 5 ends every route.
            switch (ChoosePointPrevious)
            {
                // Intermediate points chain straight to the next list entry, so the walk continues
                // without outside calls.
                case 0:
                case 1:
                case 3:
                case 4:
                    SetPathShop00(ChooseMng.Ins.mLisSelPosWaiMai00[ChoosePointPrevious + 1]);
                    break;
                // The walk halts here; the route only continues once SetToEnd is called.
                case 2:
                    PlayIdle();
                    SetTakeFoodInShop(0);
                    break;
                // End of route: the NPC request is sent, and Restore is called after it.
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    public void SetPathShop01(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            switch (ChoosePointPrevious)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    SetPathShop01(ChooseMng.Ins.mLisSelPosWaiMai01[ChoosePointPrevious + 1]);
                    break;
                case 4:
                    PlayIdle();
                    SetTakeFoodInShop(1);
                    break;
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    public void SetPathShop02(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            switch (ChoosePointPrevious)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    SetPathShop02(ChooseMng.Ins.mLisSelPosWaiMai02[ChoosePointPrevious + 1]);
                    break;
                case 2:
                    PlayIdle();
                    SetTakeFoodInShop(2);
                    break;
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    public void SetPathShop03(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            switch (ChoosePointPrevious)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    SetPathShop03(ChooseMng.Ins.mLisSelPosWaiMai03[ChoosePointPrevious + 1]);
                    break;
                case 4:
                    PlayIdle();
                    SetTakeFoodInShop(3);
                    break;
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    public void SetPathShop04(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            switch (ChoosePointPrevious)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    SetPathShop04(ChooseMng.Ins.mLisSelPosWaiMai04[ChoosePointPrevious + 1]);
                    break;
                case 2:
                    PlayIdle();
                    SetTakeFoodInShop(4);
                    break;
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    public void SetPathShop05(ChoosePoint cp)
    {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = () =>
        {
            SetSortOrder((int)(5000 - 100 * transform.position.y));

            switch (ChoosePointPrevious)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    SetPathShop05(ChooseMng.Ins.mLisSelPosWaiMai05[ChoosePointPrevious + 1]);
                    break;
                case 4:
                    PlayIdle();
                    SetTakeFoodInShop(5);
                    break;
                case 5:
                    WebCenter.ReqIndexGetNPC();
                    Restore();
                    break;
            }
        };

        SetMovePos(tweenCallback, cp.LisPos[0]);
    }

    public void SetMovePos(TweenCallback tweenCallback, params Vector3[] pos)
    {
        // Kill(false) stops the old sequence without jumping it to its end, so its pending arrival
        // callback does not fire.
        mSeq.Kill(false);
        mSeq = DOTween.Sequence();

        for (int i = 0; i < pos.Length; i++)
        {
            // Duration is distance over Speed for a constant walking pace, e.g. 3 units at Speed 1
            // take 3 seconds. It is measured from the current localPosition.
            var TimeSec = Vector3.Distance(transform.localPosition, pos[i]) / Speed;
            mSeq
                .Append(transform.DOLocalMove(pos[i], TimeSec).SetEase(Ease.Linear))
                ;
        }
        // The callback is appended after all moves, so it fires only when the last position is
        // reached.
        mSeq
            .AppendCallback(tweenCallback);

        mSeq.PlayForward();
    }
    /// <summary>
    /// Passed as a string to Invoke APIs, so it must match the TimerTakeFood method name exactly.
    /// </summary>
    const string NameTimeTakeFood = "TimerTakeFood";
    /// <summary>
    /// Deadline for the next item, in the units returned by CLMath.GetUnixTime(10); one item takes
    /// cooking_seconds × 10 of those units.
    /// </summary>
    long TimeEndTakeFood;
    public int NumFoodCur = 0;
    public int NumFoodMax = 20;
    UiItemWaiMai mUiItem;
    private void SetTakeFoodInShop(int index)
    {
        // The collider stays off while collecting and is enabled again only when the counter
        // reaches NumFoodMax.
        GetComponent<Collider2D>().enabled = false;
        mShop = ShopMng.Instance.mShops[index];
        TimeEndTakeFood = CLMath.GetUnixTime(10) + 10L * mShop.mData.cooking_seconds;
        NumFoodCur = 0;
        NumFoodMax = 20;

        mUiItem = UIKit.GetPanel<UiGameEffect>().GetOneWaiMai();
        mUiItem.SetMan(this);
        mUiItem.SetUi();
        mUiItem.mIcon.SpriteName = VmBoothUpLevel.UrlIcon[mShop.mData.type];
        mUiItem.mIconFly.SpriteName = VmBoothUpLevel.UrlIcon[mShop.mData.type];
        // Places the new badge over the character immediately rather than waiting for the next
        // move event.
        OnEventFixOnMove(new EventFixOnMove());

        // Cancelling first keeps a repeated stop from running two timers at once; the timer's
        // first tick is immediate.
        CancelInvoke(NameTimeTakeFood);
        InvokeRepeating(NameTimeTakeFood, 0, 0.1f);
    }
    ShopBase mShop;
    void TimerTakeFood()
    {
        mUiItem.mText.text = $"{NumFoodCur}/{NumFoodMax}";
        // Checked before the time logic, so the tick after the last item finishes collection and
        // stops the timer.
        if (NumFoodCur >= NumFoodMax)
        {
            CancelInvoke(NameTimeTakeFood);
            // During novice step 106 the check mark and leave animation are skipped.
            if (DataMng.mUserData.StepCurNovice != 106)
            {
                mUiItem.GoCheck.SetActive(true);
                mUiItem.StartLeaveAfterLeave();
            }
            return;
        }
        var time = CLMath.GetUnixTime(10);
        var _sec = TimeEndTakeFood - time;
        if (_sec > 0)
        {
            // Fill is the elapsed fraction of the current cycle, e.g. cooking_seconds 5 gives max
            // 50, and 20 remaining gives (50 - 20) / 50 = 0.6.
            float value = _sec;
            float max = 10f * mShop.mData.cooking_seconds;
            mUiItem.mCircle.fillAmount = (max - value) / max;
            return;
        }

        // At most one item is added per tick, so if time has jumped past several deadlines, the
        // count catches up one item every 0.1 seconds.
        NumFoodCur++;
        // The deadline advances from the old deadline, not from now, so cycle lengths stay fixed
        // even when ticks run late.
        if (NumFoodCur < NumFoodMax)
            TimeEndTakeFood += 10L * mShop.mData.cooking_seconds;
        else
        {
            Debug.LogError("取餐结束");
            mUiItem.mCircle.fillAmount = 1;
            GetComponent<Collider2D>().enabled = true;
        }
    }

    void OnEventFixOnMove(EventFixOnMove e)
    {
        // Returns until SetTakeFoodInShop has taken a badge, since move events can arrive before
        // any stop.
        if (mUiItem.IsNull())
        {
            return;
        }

        //始终保持在主角头顶上方
        var pos2D = Camera.main.WorldToScreenPoint(transform.position);

        // Converts the character's world position to screen space with the main camera, then into
        // local space of the UI background rect via the UI camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, pos2D, UIRoot.Instance.UICamera, out var pos);
        // Lifts the badge 300 local units above the character's position.
        pos.y += 300;
        mUiItem.transform.localPosition = pos;
    }

    /// <summary>
    /// Continues from the entry after ChoosePointPrevious, which is the shop stop when called after
    /// collecting.
    /// </summary>
    public void SetToEnd()
    {
        PlayWalk();

        //去领取
        switch (IndexShop)
        {
            case 0:
                SetPathShop00(ChooseMng.Ins.mLisSelPosWaiMai00[ChoosePointPrevious + 1]);
                break;
            case 1:
                SetPathShop01(ChooseMng.Ins.mLisSelPosWaiMai01[ChoosePointPrevious + 1]);
                break;
            case 2:
                SetPathShop02(ChooseMng.Ins.mLisSelPosWaiMai02[ChoosePointPrevious + 1]);
                break;
            case 3:
                SetPathShop03(ChooseMng.Ins.mLisSelPosWaiMai03[ChoosePointPrevious + 1]);
                break;
            case 4:
                SetPathShop04(ChooseMng.Ins.mLisSelPosWaiMai04[ChoosePointPrevious + 1]);
                break;
            case 5:
                SetPathShop05(ChooseMng.Ins.mLisSelPosWaiMai05[ChoosePointPrevious + 1]);
                break;
        }
    }

    /// <summary>
    /// Takes the first armature in children; callers compute the order from y as 5000 - 100 * y.
    /// </summary>
    public void SetSortOrder(int order)
    {
        GetComponentInChildren<UnityArmatureComponent>().sortingOrder = order;
    }

    void PlayIdle()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle");
    }
    void PlayWalk()
    {
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("walk");

        AudioManager.Instance.PlaySound(AudioManager.AudioType.GetTakeOut);
    }
    public void PlayClick()
    {
        // A COMPLETE listener is added on each call, and "dianji" is played once so the event
        // fires and OnDragonEventHand switches to idle.
        GetComponentInChildren<UnityArmatureComponent>().AddEventListener(EventObject.COMPLETE, this.dbDragon);
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("dianji", 1);
        AudioManager.Instance.PlaySound(AudioManager.AudioType.BoothLevelUp);
    }


    // 播放取外卖的声音
    private void PlayTakeoutSound()
    {
        AudioManager.Instance.PlaySound(AudioManager.AudioType.GetTakeOut);
    }
}
