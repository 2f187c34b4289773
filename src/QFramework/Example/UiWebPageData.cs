/*
 * Settings for UiWebPage: the content and its load mode, the title, load and close callbacks, a
 * banner flag, and the frame's top and height as screen-height fractions.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
public class UiWebPageData : UIPanelData
{
	public string strUrl;
	public int urlOrHtml;//0--url 1--html
	public string title;
	public CallBack complete;
	public CallBack callBack;
	public bool showBanner;
	public float top = 0.09f;
	public float buttom = 0.91f;

	/// <summary>
	/// Values of urlOrHtml.
	/// </summary>
	public static class UrlOrHtml
	{
		public const int GetUrl = 0;
	}
}
}
