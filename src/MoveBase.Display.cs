/*
 * Shows a character's countdown widget and its facing on screen. SetManCD attaches a pooled CD
 * widget and enables the click collider. OnEventFixOnMove, which also runs on each EventFixOnMove
 * broadcast, keeps the widget 250 units above the character in UI space. ShowCDPercent fills the
 * widget from TimeEatEnd, and CollectCD launches a price fly-text from it, then returns it and
 * disables the collider, so CollectCD must follow SetManCD.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Rendering;
using QFramework.Example;
using QFramework;
using DragonBones;
using CL;

//============================================================================
//============================================================================

public partial class MoveBase : CL.PoolObj {
    /// <summary>
    /// 记录当前所在的位置索引
    /// </summary>
    public int ManInSite = int.MaxValue;
    //UI
    private UiItemManCD mCD;

    /// <summary>
    /// 设置CD界面
    /// </summary>
    public void SetManCD(UiItemManCD cd) {
        // The collider is what lets OnMouseDown fire, so the character is clickable only while a
        // countdown widget is attached.
        GetComponent<BoxCollider2D>().enabled = true;
        mCD = cd;
        // Places the new widget right away instead of waiting for the next EventFixOnMove
        // broadcast.
        OnEventFixOnMove(new EventFixOnMove());
    }

    /// <summary>
    /// 显示CD占比
    /// </summary>
    /// <param name="time">等待时间</param>
    public void ShowCDPercent(long time, long now) {
        //计算剩余进度的时间
        long v = TimeEatEnd - now;
        //正常结束不显示了
        if (v < 0) {
            // Once TimeEatEnd has passed, or a click has zeroed it, the bar keeps its last value.
            return;
        }
        //剩余的占比
        //设置倒计时占比
        var percent = (float)(time - v) / time;
        //新玩家剩余1/2
        if (DataMng.mUserData.StepCurNovice < 3) {
            mCD.SetPercent(0.5f);
        } else {
            // The filled share is elapsed over total time: with time 100 and 30 left, (100 - 30) /
            // 100 = 0.7.
            mCD.SetPercent(percent);
        }
    }

    /// <summary>
    /// 回收CD界面，并飞出价格
    /// </summary>
    public void CollectCD(string price) {
        //获取飞币并初始化
        var fly = UIKit.GetPanel<UiGameEffect>().GetOneFlyTxt();
        // The fly-text starts at the widget's position, so mCD must still be set at this point.
        fly.transform.localPosition = mCD.transform.localPosition;
        fly.mText.transform.position = fly.transform.position;
        fly.Fly(price);

        GetComponent<BoxCollider2D>().enabled = false;
        mCD.Restore();
        // Clearing the reference makes later EventFixOnMove broadcasts skip this character.
        mCD = null;
    }

    //==================================================
    //==================================================
    /// <summary>
    /// 让CD界面跟随人物位置
    /// </summary>
    private void OnEventFixOnMove(EventFixOnMove e) {
        //吃初始是没CD的
        if (!mCD.IsNull()) {
            //拿到目标的屏幕坐标
            Vector3 dts = Camera.main.WorldToScreenPoint(transform.position);
            //这是面板的位置
            Vector2 localPoint = default(Vector2);
            // Converts the character's screen point into the local space of the UI background
            // rect, using the UI camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, dts, UIRoot.Instance.UICamera, out localPoint);
            localPoint.y += 250f;
            ((RectTransform)mCD.transform).transform.localPosition = localPoint;
        }
    }
    public void SetSortOrder(int order) {
        GetComponentInChildren<UnityArmatureComponent>().sortingOrder = order;
    }
    /// <summary>
    /// 传入负数方向正常
    /// </summary>
    /// <param name="direction"></param>
    public void SetFaceDirection(float direction) {
        // Only the sign of direction counts, and initScale.x is -1, so a positive direction gives
        // an x scale of -1 and a negative one gives +1; Mathf.Sign(0) is 1, so zero counts as
        // positive.
        transform.localScale = new Vector3(Mathf.Sign(direction) * initScale.x, initScale.y, initScale.z);
    }
    /// <summary>
    /// 左（右负，左0）
    /// </summary>
    public float GetFaceDirection() {
        return Mathf.Sign(transform.localScale.x);
    }
}
/// <summary>
/// Describes one shop position: whether it can be occupied, where it is, and which character holds
/// it.
/// </summary>
public class ShopSite {
    /// <summary>
    /// 是否能占位
    /// </summary>
    public bool IsPosEat;
    /// <summary>
    /// 在商店中位置
    /// </summary>
    public Vector3 Pos;
    /// <summary>
    /// 当前占该位置的人
    /// </summary>
    public MoveBase Man;
}
