/*
 * Walks a customer along fixed chains of choose points, one leg at a time. Each Set* method stores
 * the point's Index in ChoosePointPrevious, sets the draw order from the current height, and
 * starts a move through SetMovePos with a callback. When the move ends, the callback reads
 * ChoosePointPrevious and chooses one of three outcomes: the next point, a try at a shop, or
 * Restore at the end of the route. A shop is tried only when RollIn100 falls below its mData.rand,
 * and the walk stops there only when ManStepIn returns true. HandleOnSpeedAdd and ResetNextPos
 * serve the speed-up feature: the first takes sped-up time off TimeEatEnd, and the second restarts
 * the current leg.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Rendering;
using System;
using QFramework.Example;
using QFramework;
using DragonBones;
using CL;

//============================================================================
//============================================================================

public partial class MoveBase : CL.PoolObj {
    public int MoveType;
    /// <summary>
    /// 吃或修改的时间
    /// </summary>
    public long TimeEatEnd;
    public bool IsAdd;
    /// <summary>
    /// ResetNextPos reads this to decide between going back to a seat and restarting the street
    /// walk.
    /// </summary>
    public bool IsInShop;
    /// <summary>
    /// Holds sped-up time, in seconds, that has not yet been taken off TimeEatEnd. After each
    /// transfer in HandleOnSpeedAdd only a remainder below one tenth is left.
    /// </summary>
    public float TimeSpeedAdd;
    /// <summary>
    /// Does nothing while timeScale is exactly 1, so both the remainder and TimeEatEnd stay
    /// unchanged at normal speed.
    /// </summary>
    public void HandleOnSpeedAdd() {
        //已经加速
        if (Time.timeScale != 1f) {
            // Counts, in seconds, the extra game time gained while timeScale is not 1; TimeEatEnd
            // counts tenths of a second.
            TimeSpeedAdd += Time.timeScale * Time.deltaTime;
            // Once the count passes 0.1, whole tenths are moved off the end time. For example,
            // 0.25 gives v = 2, so TimeEatEnd drops by 2.
            if (TimeSpeedAdd > 0.1) {
                int v = (int)(10 * TimeSpeedAdd);
                TimeEatEnd -= v;
                // The tenths moved off are taken from the count, which keeps the remainder, for
                // example 0.25 - 0.2 = 0.05.
                TimeSpeedAdd -= v / 10f;
            }
        }
    }

    private float mSpeed = 1;
    private Sequence mSeq;

    /// <summary>
    /// 移动是否完成
    /// </summary>
    public bool MoveEnd;
    /// <summary>
    /// -1没移动，0行走，1吃喝，2加工
    /// </summary>
    public int ManState;

    /// <summary>
    /// 是否正在移动到座位
    /// </summary>
    public bool IsMovingToSite;
    /// <summary>
    /// 占位信息用到
    /// </summary>
    public int OldSiteIndex;
    /// <summary>
    /// 占位信息用到
    /// </summary>
    public Vector3[] OldSitePos;
    public void ResetNextPos(EventAddSpeed e) {
        if (IsInShop) {
            if (!IsMovingToSite) {
                // A customer already heading to a seat is left alone. Otherwise it is sent again
                // to the seat index and positions stored in OldSiteIndex and OldSitePos, so these
                // must be set before a speed-up event arrives.
                SetMoveSite(OldSiteIndex, OldSitePos);
            }
        } else {
            // Outside a shop, this restarts from the last path point. ChoosePointPrevious must be
            // a valid index into mLisChoosePoint, so the -1 default would throw.
            SetNextPos(ChooseMng.Ins.mLisChoosePoint[ChoosePointPrevious]);
        }
    }
    public void OnEventAddSpeed(EventAddSpeed e) {
    }

    public void SetNextPos(ChoosePoint cp) {
        // A lower y gives a larger order: y = 2 gives 5000 - 200 = 4800, and y = -1 gives 5100.
        SetSortOrder((int)(5000 - 100 * transform.position.y));
        // Recorded before the walk starts, so the callback branches on the point just reached.
        ChoosePointPrevious = cp.Index;
        // The callback reads ChoosePointPrevious when the move ends, not cp. Another Set* call
        // made before arrival therefore changes which branch runs.
        TweenCallback tweenCallback = new TweenCallback(() => {
            int di;
            // Stays false when the roll fails, so a skipped shop and a refused entry both let the
            // walk go on.
            bool WhoseIn = false;
            // A fixed street graph. Points 1, 2, 4, 5, 6 and 7 each roll against one shop's rand
            // percentage. The walk only moves on when the customer does not enter the shop.
            switch (ChoosePointPrevious) {
                case 0:
                    SetNextPos(ChooseMng.Ins.mLisChoosePoint[1]);
                    break;
                case 1:
                    // Point 1 is paired with shop 0. The other shop points follow below: 2 with
                    // shop 1, 4 with shop 2 and 5 with shop 3.
                    var shop = QFramework.MonoSingleton<ShopMng>.Instance.mShops[0];
                    if (CLMath.RollIn100() < shop.mData.rand) {
                        WhoseIn = shop.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        // The RollOne bounds are assumed to be inclusive, so the customer branches
                        // to point 2 or 3.
                        di = (int)CLMath.RollOne(2, 3);
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[di]);
                    }
                    break;
                case 2:
                    var shop1 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[1];
                    if (CLMath.RollIn100() < shop1.mData.rand) {
                        WhoseIn = shop1.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[4]);
                    }
                    break;
                case 3:
                    SetNextPos(ChooseMng.Ins.mLisChoosePoint[4]);
                    break;
                case 4:
                    var shop2 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[2];
                    if (CLMath.RollIn100() < shop2.mData.rand) {
                        WhoseIn = shop2.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        // Among the choices, point 5 tries shop 3 and then goes to 7, point 6
                        // tries shop 5, and point 8 only leads on to 7.
                        di = (int)CLMath.RollOne(5, 8);
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[di]);
                    }
                    break;
                case 5:
                    var shop3 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[3];
                    if (CLMath.RollIn100() < shop3.mData.rand) {
                        WhoseIn = shop3.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[7]);
                    }
                    break;
                // Point 6 is paired with shop 5 and point 7 with shop 4, which is not in index
                // order.
                case 6:
                    var shop5 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[5];
                    if (CLMath.RollIn100() < shop5.mData.rand) {
                        WhoseIn = shop5.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[9]);
                    }
                    break;
                case 7:
                    var shop4 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[4];
                    if (CLMath.RollIn100() < shop4.mData.rand) {
                        WhoseIn = shop4.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        // This range can lead backwards: 6 tries shop 5 again and 8 returns to 7,
                        // so a customer may circle through 7 and 8 several times. Only 9 and 10 go
                        // on to the end point 11.
                        di = (int)CLMath.RollOne(6, 10);
                        SetNextPos(ChooseMng.Ins.mLisChoosePoint[di]);
                    }
                    break;
                case 8:
                    SetNextPos(ChooseMng.Ins.mLisChoosePoint[7]);
                    break;
                case 9:
                    SetNextPos(ChooseMng.Ins.mLisChoosePoint[11]);
                    break;
                case 10:
                    SetNextPos(ChooseMng.Ins.mLisChoosePoint[11]);
                    break;
                //到终点
                case 11:
                    // The only exit of this route, with no further move queued.
                    Restore();
                    break;
                // Indexes outside 0–11 end the walk with no next move.
                default:
                    return;
            }
        });
        //随机选择其中一个目标点
        int index = UnityEngine.Random.Range(0, cp.LisPos.Count);
        // Picks one random spot inside the point's area, which spreads customers apart.
        SetMovePos(tweenCallback, cp.LisPos[index]);
    }

    /// <summary>
    /// A second way in, with branched routes that use their own point lists in ChooseMng instead of
    /// mLisChoosePoint.
    /// </summary>
    public void SetPathStart(ChoosePoint cp) {
        SetSortOrder((int)(5000 - 100 * transform.position.y));
        ChoosePointPrevious = cp.Index;
        //强行新手的第一个是食堂
        if (DataMng.mUserData.StepCurNovice < 3) {
            SetPath010(cp);
            return;
        }
        // Both choices lead on into the Shop02 or Shop03 route, and from there into Shop04 or
        // Shop05, the only branched routes that call Restore.
        if (CLMath.RollCoin()) {
            SetPath010(cp);
        } else {
            SetPathShop01(cp);
        }
    }
    /// <summary>
    /// A two-point lead-in (indices 0 and 1) that then hands off to the Shop00 route.
    /// </summary>
    public void SetPath010(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            switch (ChoosePointPrevious) {
                case 0:
                    // Index + 1 is used as a list position, so this assumes mLisSelPosAi010 is
                    // ordered by Index. From point 1, control passes to the first Shop00 point.
                    SetPath010(ChooseMng.Ins.mLisSelPosAi010[ChoosePointPrevious + 1]);
                    break;
                case 1:
                    SetPathShop00(ChooseMng.Ins.mLisSelPosShop00[0]);
                    break;
                default:
                    break;
            }
        });
        // Always uses the first position, unlike the random pick in SetNextPos, so customers on
        // these routes share the same spots. An empty LisPos throws here.
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    /// <summary>
    /// Route past shop 0 on mLisSelPosShop00. Point 0 tries the shop and point 1 only passes
    /// through. Point 2 splits by coin toss into the Shop02 route, which starts on
    /// mLisSelPosAi0100, or the Shop03 route. Any other Index matches no case and leaves the
    /// customer with no next move.
    /// </summary>
    public void SetPathShop00(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            switch (ChoosePointPrevious) {
                case 0:
                    bool WhoseIn = false;
                    var shop11 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[0];
                    // In the tutorial, entry is forced with no roll. The callback returns even if
                    // ManStepIn fails, so the customer then has no next move.
                    if (DataMng.mUserData.StepCurNovice < 3) {
                        shop11.ManStepIn(this);
                        return;
                    }
                    if (CLMath.RollIn100() < shop11.mData.rand) {
                        WhoseIn = shop11.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetPathShop00(ChooseMng.Ins.mLisSelPosShop00[1]);
                    }
                    break;
                case 1:
                    SetPathShop00(ChooseMng.Ins.mLisSelPosShop00[2]);
                    break;
                case 2:
                    if (CLMath.RollCoin()) {
                        SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[0]);
                    } else {
                        SetPathShop03(ChooseMng.Ins.mLisSelPosShop03[0]);
                    }
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    /// <summary>
    /// Route past shop 2 on mLisSelPosAi0100. After the shop point and one pass-through point, a
    /// coin toss hands over to the Shop04 or Shop05 route.
    /// </summary>
    public void SetPathShop02(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            switch (ChoosePointPrevious) {
                case 0:
                    bool WhoseIn = false;
                    var shop11 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[2];
                    if (CLMath.RollIn100() < shop11.mData.rand) {
                        WhoseIn = shop11.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[1]);
                    }
                    break;
                case 1:
                    SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[2]);
                    break;
                case 2:
                    if (CLMath.RollCoin()) {
                        SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[0]);
                    } else {
                        SetPathShop05(ChooseMng.Ins.mLisSelPosShop05[0]);
                    }
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    /// <summary>
    /// Route past shop 3 on mLisSelPosShop03. After just two points, a coin toss picks the Shop05
    /// or Shop04 route.
    /// </summary>
    public void SetPathShop03(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            switch (ChoosePointPrevious) {
                case 0:
                    bool WhoseIn = false;
                    var shop11 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[3];
                    if (CLMath.RollIn100() < shop11.mData.rand) {
                        WhoseIn = shop11.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetPathShop03(ChooseMng.Ins.mLisSelPosShop03[1]);
                        // This return is the same as the break, since nothing else follows in the
                        // switch.
                        return;
                    }
                    break;
                case 1:
                    //所有type的商店都没进入
                    if (CLMath.RollCoin()) {
                        SetPathShop05(ChooseMng.Ins.mLisSelPosShop05[0]);
                    } else {
                        SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[0]);
                    }
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    /// <summary>
    /// Route past shop 4 on mLisSelPosShop04. The shop point is followed by three pass-through
    /// points, and the point with Index 4 ends the walk.
    /// </summary>
    public void SetPathShop04(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            // Here the sort order is set inside each case, so it is not updated before Restore at
            // Index 4.
            switch (ChoosePointPrevious) {
                case 0:
                    SetSortOrder((int)(5000 - 100 * transform.position.y));
                    bool WhoseIn = false;
                    var shop11 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[4];
                    if (CLMath.RollIn100() < shop11.mData.rand) {
                        WhoseIn = shop11.ManStepIn(this);
                    }
                    if (!WhoseIn) {
                        SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[1]);
                    }
                    break;
                case 1:
                    SetSortOrder((int)(5000 - 100 * transform.position.y));
                    SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[2]);
                    break;
                case 2:
                    SetSortOrder((int)(5000 - 100 * transform.position.y));
                    SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[3]);
                    break;
                case 3:
                    SetSortOrder((int)(5000 - 100 * transform.position.y));
                    SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[4]);
                    break;
                case 4:
                    //终点
                    Restore();
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
    /// <summary>
    /// Route past shop 5 on mLisSelPosShop05. A customer who does not enter moves to the second
    /// point, where the walk ends.
    /// </summary>
    public void SetPathShop05(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        TweenCallback tweenCallback = new TweenCallback(() => {
            switch (ChoosePointPrevious) {
                case 0:
                    SetSortOrder((int)(5000 - 100 * transform.position.y));
                    bool WhoseIn = false;
                    var shop11 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[5];
                    if (CLMath.RollIn100() < shop11.mData.rand) {
                        WhoseIn = shop11.ManStepIn(this);
                    }
                    if (WhoseIn) {
                    } else {
                        SetPathShop05(ChooseMng.Ins.mLisSelPosShop05[1]);
                    }
                    break;
                case 1:
                // No branch here moves to a point with Index 2, so this case runs only if
                // mLisSelPosShop05 holds such a point.
                case 2:
                    //终点
                    Restore();
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }

    /// <summary>
    /// Route past shop 1 on mLisSelPosShop01. Points 0 and 1 step to the next point, point 2 tries
    /// the shop, and point 3 splits by coin toss into the Shop02 or Shop03 route.
    /// </summary>
    public void SetPathShop01(ChoosePoint cp) {
        ChoosePointPrevious = cp.Index;
        // GoToEat is captured by the callback and only read within the same call.
        bool GoToEat = false;
        TweenCallback tweenCallback = new TweenCallback(() => {
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            switch (ChoosePointPrevious) {
                case 0:
                case 1:
                    // Index + 1 is used as a list position, so points 0 and 1 must sit at
                    // positions equal to their Index. For example, from Index 1 the customer moves
                    // to mLisSelPosShop01[2].
                    SetPathShop01(ChooseMng.Ins.mLisSelPosShop01[ChoosePointPrevious + 1]);
                    break;
                case 2:
                    var shop1 = QFramework.MonoSingleton<ShopMng>.Instance.mShops[1];
                    if (CLMath.RollIn100() < shop1.mData.rand) {
                        GoToEat = shop1.ManStepIn(this);
                    }
                    if (!GoToEat) {
                        SetPathShop01(ChooseMng.Ins.mLisSelPosShop01[3]);
                    }
                    break;
                case 3:
                    //所有type的商店都没进入
                    if (CLMath.RollCoin()) {
                        SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[0]);
                    } else {
                        SetPathShop03(ChooseMng.Ins.mLisSelPosShop03[0]);
                    }
                    break;
                // Index 4 is only reached if the Shop01 list contains a point with that Index.
                case 4:
                    SetPathShop03(ChooseMng.Ins.mLisSelPosShop03[0]);
                    break;
            }
        });
        SetMovePos(tweenCallback, cp.LisPos[0]);
    }
}
