/*
 * Keeps a static stack of open panel names so a back action can hide panels in reverse order of
 * opening. The UiNavigation overlay is shown while the stack is non-empty.
 */
using System.Collections.Generic;
using QFramework;
using QFramework.Example;

/// <summary>
/// 面板跳转的封装,面板之间的相互跳转 有四种情况: 从A面板跳转到B面板
/// 1、自底向上：首先从B面板压栈然后由A面板出栈（注：由下至上就是代表先push出B后pop出A）
/// 2、自顶向下：首先从A面板压栈，然后在从B面板出栈（注：由上至下就是代表先push出A后pop出B）
/// 3、自下而上再向下：首先从B面板进栈，然后从A面板出栈，然后从B面板出栈
/// 4、自上而下再向上：首先从A面板进栈，然后从B面板出栈，然后从A面板出栈
/// </summary>
public class Navigation
{
	public static readonly Stack<string> UiPanels = new Stack<string>();

	/// <summary>
	/// 推送到
	/// </summary>
	public static void Push<T>(UILevel level = UILevel.Common, IUIData uiData = null) where T : UIPanel
	{
		var t = UIKit.OpenPanel<T>(level, uiData);
		t.transform.SetAsLastSibling();
		// A panel already on the stack is reopened and raised but not pushed again, so each name
		// appears once.
		if (!UiPanels.Contains(t.name))
			UiPanels.Push(t.name);
		UIKit.OpenPanel<UiNavigation>(UILevel.PopUI);
	}

	public static void Push<T>(IUIData data) where T : UIPanel
	{
		Push<T>(UILevel.Common, data);
	}

	public static void Pop()
	{
		// Stack.Pop throws on an empty stack, so Pop must only follow a Push.
		string uiPanel = UiPanels.Pop();
		UIKit.HidePanel(uiPanel);
		if (UiPanels.Count <= 0)
			UIKit.HidePanel<UiNavigation>();
		// UiWebPage is closed outright after hiding rather than kept hidden.
		if (uiPanel == nameof(UiWebPage))
		{
			UIKit.ClosePanel<UiWebPage>();
		}
	}

	public static void Clear()
	{
		// Clear only forgets the names; the panels and the overlay stay as they are.
		UiPanels.Clear();
	}
}
