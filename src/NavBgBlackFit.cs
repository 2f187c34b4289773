/*
 * Keeps a stack of popup panels opened through UIKit over a shared darkening backdrop, UiBgBlack.
 * Push reopens the backdrop, fades it in with DOTween, opens the panel scaled up from zero and
 * records its name. Pop shrinks and hides the newest panel. It then fades the backdrop out if the
 * stack is empty, or moves the backdrop under the new top panel. The static stack is shared by
 * every caller.
 */
using DG.Tweening;
using QFramework;
using QFramework.Example;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NavBgBlackFit
{
    public static readonly Stack<string> UiPanels = new Stack<string>();

    const float DurationFade = 0.35f;
    const float DurationScale = 0.15f;

    public static void Push<T>(UILevel level = UILevel.PopUI, IUIData uiData = null) where T : UIPanel
    {
        // 显示背景
        UIKit.HidePanel<UiBgBlack>();
        UIKit.OpenPanel<UiBgBlack>(level); // 先打开父级panel
        // 背景动画变暗
        UIKit.GetPanel<UiBgBlack>().GetComponent<UnityEngine.UI.Image>().DOKill();
        // The DOKill above stops a running fade-out, whose OnComplete would otherwise hide the
        // backdrop after this fade-in.
        UIKit.GetPanel<UiBgBlack>().GetComponent<UnityEngine.UI.Image>().DOFade(1f, DurationFade);

        T panel = UIKit.OpenPanel<T>(level, uiData);
        panel.transform.SetAsLastSibling();
        panel.transform.localScale = new Vector3(0f, 0f, 0f);
        panel.transform.SetAsLastSibling();
        panel.gameObject.SetActive(true);
        panel.transform.DOKill();
        panel.transform.DOScale(new Vector3(1f, 1f, 1f), DurationScale);

        // A panel already on the stack is reopened but not pushed again, so it keeps its old stack
        // position.
        if(UiPanels.Contains(panel.name) == false)
        {
            UiPanels.Push(panel.name);
        }
    }

    public static void Pop<T>() where T : UIPanel
    {
        // T is not used; whatever name is on top of the stack is closed.
        Pop();
    }

    public static void Pop()
    {
        // 界面缩放关闭动画并销毁
        if (UiPanels.Count <= 0)
        {
            return;
        }
        string panelName = UiPanels.Pop();
        // The panel is hidden only after the shrink finishes, so it stays visible for
        // DurationScale, 0.15 s.
        UIKit.GetPanel(panelName).transform.DOScale(new Vector3(0f, 0f, 0f), DurationScale).OnComplete(() => {
            UIKit.HidePanel(panelName);
        });

        if(UiPanels.Count <= 0)
        {
            //  背景动画淡出
            UIKit.GetPanel<UiBgBlack>().GetComponent<UnityEngine.UI.Image>().DOKill();
            UIKit.GetPanel<UiBgBlack>().GetComponent<UnityEngine.UI.Image>().DOFade(0f, DurationFade).OnComplete(() => {
                UIKit.HidePanel<UiBgBlack>();
            });
        }
        else
        {
            // Move the backdrop back beneath the popup that is now on top.
            Transform topPanel = UIKit.GetPanel(UiPanels.Peek()).transform;
            UIKit.GetPanel<UiBgBlack>().transform.SetSiblingIndex(topPanel.GetSiblingIndex());
        }
    }
}
