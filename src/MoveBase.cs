/*
 * Drives a pooled customer character through wandering, tweened walks, clicks, its random
 * DragonBones look and entering a shop. While MoveType is 0, FixedUpdate drifts the character
 * along Direct; SetMovePos and SetMoveSite set MoveType to 1 and hand motion to DOTween sequences
 * timed from Speed. Arriving at a site sets ManState 1 and ManInSite, and OnStepInShop01 sets
 * ManState 2 and starts the cooking countdown that ShowCDPercent reads. A click zeroes that
 * countdown, and Start with OnDestroy ties OnEventFixOnMove to the event system.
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

public partial class MoveBase : CL.PoolObj {
    public float Speed {
        get {
            return mSpeed;
        }

        set {
            mSpeed = value;
        }
    }

    protected override void Start() {
        TypeEventSystem.Register<EventFixOnMove>(OnEventFixOnMove);
    }
    protected override void OnDestroy() {
        base.OnDestroy();
        // Unregistering keeps broadcasts from reaching a destroyed object.
        TypeEventSystem.UnRegister<EventFixOnMove>(OnEventFixOnMove);
    }

    /// <summary>
    /// 控制人物位置，在主界面
    /// </summary>
    protected override void FixedUpdate() {
        if (MoveType == 0) {
            Vector3 pos = transform.position;
            // x moves twice as fast as y, so with Direct (1, -1) and Speed 1 the character goes 2
            // right for each 1 down per second.
            pos.x += 2 * Time.deltaTime * Speed * Direct.x;
            pos.y += Time.deltaTime * Speed * Direct.y;
            transform.position = pos;
        }
    }
    /// <summary>
    /// The click count and window start are static, so clicks on every character add to the same
    /// tally.
    /// </summary>
    static int NumClick;
    static float TimeClick;
    private void OnMouseDown() {
        Debug.Log("cccccccccccccccccc  " + NumClick);
        // Zeroing the end time makes ShowCDPercent stop updating this character's bar.
        TimeEatEnd = 0;
        if (DataMng.mUserData.StepCurNovice < 3) {
            VmCenter.GetVm<VmNewGuide>().ShowStep03();
        }
        if (0 == TimeClick) {
            TimeClick = Time.time;
        }
        // Counts clicks within SecAfterClickMan seconds of the window start; with a window of 2
        // and ClickBingo 3, clicks at 10, 10.5 and 11 count 1, 2, 3 and the third shows the ad,
        // which fires only when the count equals ClickBingo exactly.
        if (Time.time < TimeClick + DataMng.mGlobalParams.data.SecAfterClickMan) {
            NumClick++;
            if (NumClick == DataMng.mGlobalParams.data.ClickBingo) {
                QFramework.Singleton<AdsMgr>.Instance.ShowMustClose(9);
                return;
            }
        } else {
            // A click after the window ends restarts it at count 0, so that click itself is not
            // counted.
            NumClick = 0;
            TimeClick = Time.time;
        }
    }

    //=====================================================
    //=====================================================

    /// <summary>
    /// 设置移动到该点
    /// </summary>
    public void SetMovePos(TweenCallback tweenCallback, params Vector3[] pos) {
        // Stops the earlier path without completing it, so its end callback does not run.
        mSeq.Kill(false);
        mSeq = DOTween.Sequence();
        MoveEnd = false;
        // MoveType 1 stops the FixedUpdate drift while the tween plays.
        MoveType = 1;
        Vector3 prevPos = transform.localPosition;
        for (int i = 0; i < pos.Length; i++) {
            // Distance is measured from the previous waypoint (the current local position for the
            // first one), in the same local space the tween uses.
            float dis = Vector3.Distance(prevPos, pos[i]);
            prevPos = pos[i];
            // Duration is distance over Speed, which keeps the speed constant: 300 units at Speed
            // 150 take 2 seconds.
            float duration = dis / Speed;
            mSeq.Append(transform.DOLocalMove(pos[i], duration).SetEase(Ease.Linear));
            // Facing is set while the sequence is built, measured from the current position, so
            // the last waypoint decides it for the whole path.
            SetFaceDirection(pos[i].x - transform.position.x);
        }
        mSeq.AppendCallback(tweenCallback);
        mSeq.PlayForward();
    }

    //============================================================================
    //============================================================================

    public void StepIntoShop(ShopBase shop) {

    }
    public void SetMoveSite(int index, params Vector3[] pos) {
        OldSiteIndex = index;
        OldSitePos = pos;
        IsMovingToSite = true;
        // Removes tweens that target this transform before the new site path starts.
        transform.DOKill(false);
        MoveEnd = false;
        MoveType = 1;
        Sequence seqMan = DOTween.Sequence();
        Vector3 prevSitePos = transform.localPosition;
        for (int i = 0; i < pos.Length; i++) {
            float dis = Vector3.Distance(prevSitePos, pos[i]);
            prevSitePos = pos[i];
            float duration = dis / Speed;
            seqMan.Append(transform.DOLocalMove(pos[i], duration).SetEase(Ease.Linear));
            // Site walks always face the positive direction, whatever the waypoints.
            SetFaceDirection(1);
        }
        TweenCallback tweenCallback = new TweenCallback(() => {
            // Lower characters draw in front: y 2 gives order 4800 and y -1 gives 5100.
            SetSortOrder((int)(5000 - 100 * transform.position.y));
            GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle", -1);
            ManState = 1;
            // ManInSite changes only on arrival, while OldSiteIndex already holds the target
            // during the walk.
            ManInSite = index;
            IsMovingToSite = false;
            if (DataMng.mUserData.StepCurNovice < 3) {
                // During the early novice steps, idle plays again after a 500 delay, the guide
                // hand moves onto the character and guide step 2 is shown.
                QFramework.MonoSingleton<TimeUtil>.Instance.AddSchedule(() => {
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle", -1);
                }, 500);
                VmCenter.GetVm<VmNewGuide>().PosHand.Value = transform.position;
                VmCenter.GetVm<VmNewGuide>().ShowStep02();
            }
        });
        seqMan.AppendCallback(tweenCallback);
        seqMan.PlayForward();
    }
    //============================================================================
    //============================================================================

    /// <summary>
    /// 记录所选择者的移动方向，供移动方向二次改变
    /// </summary>
    public int ChoosePointPrevious = -1;

    /// <summary>
    /// 控制主界面的人物移动
    /// </summary>
    public Vector2 Direct = new Vector2(1, -1);

    public readonly Vector2 LU = new Vector2(-1, 1);
    public readonly Vector2 RU = new Vector2(1, 1);
    public readonly Vector2 LD = new Vector2(-1, -1);
    public readonly Vector2 RD = new Vector2(1, -1);

    /// <summary>
    /// 随机的形象
    /// </summary>
    private string[] names = new[] { "01", "02", "03", "05", "konglong", "lanqiu", "xiaofu", "hanfu" };


    public void SetDragon(string name = null) {
        GetComponent<BoxCollider2D>().enabled = false;
        // The look is loaded only when no armature exists, so a pooled object reused later keeps
        // its first look.
        if (null == GetComponentInChildren<UnityArmatureComponent>()) {
            if (String.IsNullOrEmpty(name)) {
                // A null or empty name picks one entry from names at random.
                name = names[CLMath.RollOneIndex(names)];
            }
            var tmpDB = CL.MonoSingleton<ResManager>.Instance.SetADragonBone(name, transform, false, 0.4f);
            tmpDB.animation.Play("walk", -1);
        }
    }
    /// <summary>
    /// Base scale for SetFaceDirection; its negative x is why a positive direction gives an x scale
    /// of -1.
    /// </summary>
    private Vector3 initScale = new Vector3(-1, 1, 1);

    //============================================================================
    //============================================================================
    //============================================================================
    //============================================================================

    public void OnStepInShop01(DataBooth data) {
        ManState = 2;
        // The end time is the CLMath.GetUnixTime(10) value plus ten times the booth's
        // cooking_seconds, the scale ShowCDPercent compares against its now argument.
        TimeEatEnd = CLMath.GetUnixTime(10) + 10L * data.cooking_seconds;
        var ef = UIKit.GetPanel<UiGameEffect>();
        // Attaches a pooled CD widget from the effect panel and positions it at once.
        SetManCD(ef.GetOneCD());
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("idle", -1);
    }
    public void OnStepOutShop() {
        // Only the animation changes; ManState and the CD widget are left as they were.
        GetComponentInChildren<UnityArmatureComponent>().animation.Play("walk", -1);
    }
}
