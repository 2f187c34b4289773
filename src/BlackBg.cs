/*
 * Manages stacked popups with one shared dark background. Push opens the background, opens the
 * panel above it with a 0.15-second scale-in and records its name. Pop and PopNoEffect remove the
 * newest name and hide that panel with or without a shrink. PopBg then either hides the background
 * when the stack is empty or repositions it against the new top panel. UiPanels must match what is
 * open, since Pop looks panels up by these names.
 */
using System.Collections.Generic;
using DG.Tweening;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 弹窗栈: 弹窗打开时下面垫一层黑色背景 UiBlackBg, 关闭最后一个弹窗时背景一起关闭
/// </summary>
public static class BlackBg
{
    /// <summary>
    /// 打开中的弹窗名字, 最新的在栈顶
    /// </summary>
    public static readonly Stack<string> UiPanels = new Stack<string>();

    const float DurationScale = 0.15f;

    public static void Push<T>(UILevel level = UILevel.PopUI, IUIData uiData = null, UILevel bgLevel = UILevel.PopUI) where T : UIPanel
    {
        // 背景先打开, 弹窗再打开到它上面
        UIKit.OpenPanel<UiBlackBg>(bgLevel);
        T panel = UIKit.OpenPanel<T>(level, uiData);
        panel.transform.SetAsLastSibling();
        // Stops a shrink still running from an earlier Pop, so its OnComplete hide does not fire
        // on the reopened panel.
        panel.transform.DOKill();
        panel.transform.localScale = Vector3.zero;
        panel.transform.DOScale(Vector3.one, DurationScale);
        // Pushing a panel already in the stack animates it again but leaves its place in the stack
        // unchanged.
        if (!UiPanels.Contains(panel.name))
        {
            UiPanels.Push(panel.name);
        }
    }

    /// <summary>
    /// 关闭栈顶弹窗 (缩小后隐藏)
    /// </summary>
    public static void Pop()
    {
        if (UiPanels.Count <= 0)
        {
            return;
        }
        string panelName = UiPanels.Pop();
        var panel = UIKit.GetPanel(panelName);
        panel.transform.DOKill();
        panel.transform.DOScale(Vector3.zero, DurationScale).OnComplete(() => { UIKit.HidePanel(panelName); });
        PopBg();
    }

    /// <summary>
    /// 关闭栈顶弹窗, 不播放动画
    /// </summary>
    public static void PopNoEffect()
    {
        if (UiPanels.Count <= 0)
        {
            return;
        }
        string panelName = UiPanels.Pop();
        UIKit.GetPanel(panelName).transform.DOKill();
        UIKit.HidePanel(panelName);
        PopBg();
    }

    /// <summary>
    /// 还有弹窗时背景放到新栈顶的下面, 没有时关闭背景
    /// </summary>
    static void PopBg()
    {
        if (UiPanels.Count <= 0)
        {
            UIKit.HidePanel<UiBlackBg>();
            return;
        }
        var top = UIKit.GetPanel(UiPanels.Peek()).transform;
        var bg = UIKit.GetPanel<UiBlackBg>().transform;
        // Moved only when both share a parent, since sibling indexes under different UILevel
        // parents cannot be compared.
        if (bg.parent == top.parent)
        {
            bg.SetSiblingIndex(top.GetSiblingIndex());
        }
    }
}
