/*
 * A panel that shows a page in a UniWebView component on its own GameObject. OnInit sizes the view
 * from the data's screen fractions and may show a banner ad. OnOpen loads the content and sets the
 * title. The view is shown only when the page finishes loading, which also fires the data's
 * complete callback. Closing the panel invokes callBack and hides the banner.
 */
using System;
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;
using UnityGameFramework.Runtime;
using QFramework;

namespace QFramework.Example
{
public class UiWebPage : UIPanel
{
	public const string Name = "UiWebPage";
	[SerializeField]
	public Text Text;
	[SerializeField]
	public TMPro.TextMeshProUGUI TxtTitle;
	private UniWebView webView;

	private CallBack call;
	private bool ShowBanner;
	
	private UiWebPageData mPrivateData = null;
	
	protected override void ProcessMsg(int eventId, QMsg msg)
	{
		throw new NotImplementedException();
	}
	
	protected override void OnInit(IUIData uiData = null)
	{
		mData = uiData as UiWebPageData ?? new UiWebPageData();
		mData = uiData as UiWebPageData ?? new UiWebPageData();
		webView = CreateWebView();
		// The frame starts at top times the screen height and is buttom times the height tall.
		// With the defaults 0.09 and 0.91 on a 1920-pixel screen, that gives y 172.8 and height
		// 1747.2.
		webView.Frame = new Rect(0, Screen.height * mData.top, Screen.width, Screen.height*mData.buttom);
		webView.OnPageFinished += OnLoadComplete;
		// The flag is copied so that OnClose hides the banner only if this panel showed it.
		ShowBanner = mData.showBanner;
		if (ShowBanner) {
			AdsMgr.Instance.ShowBanner();
		}
	}
	
	protected override void OnOpen(IUIData uiData = null)
	{
		call = mData.callBack;
		// A value of 0 loads strUrl as an address, and any other value passes strUrl as HTML text.
		if (mData.urlOrHtml == 0) {
			webView.Load(mData.strUrl);	
		} else
		{
			webView.LoadHTMLString(mData.strUrl);	
		}
		TxtTitle.text = mData.title;
		
		transform.SetAsLastSibling();
		Debug.Log($"UiWebView OnOpen title:{mData.title}, urlstring {mData.strUrl}" + ">>>>>>>>>>>");
	}
	
	protected override void OnShow()
	{
	}
	
	protected override void OnHide()
	{
		base.OnHide();
	}
	
	protected override void OnClose()
	{
		if (call!= null) {
			call.Invoke();
		}

		if (ShowBanner) {
			AdsMgr.Instance.HideBanner();
		}
	}

	UniWebView CreateWebView()
	{
		if (webView == null)
		{
			webView = gameObject.AddComponent<UniWebView>();
			
		}
		else
		{
			webView = GetComponent<UniWebView>();
		}

		return webView;
	}
	
	void OnLoadComplete(UniWebView webView, int statusCode, string url)
	{
		webView.Show();
		Debug.Log("Web View Load Successs>>>>>>>>>>>");
		if (mData.complete != null) {
			mData.complete.Invoke();
		}
	}
	public void HideWebPage() {
		webView.Hide();
	}
	public void ShowWebPage() {
		webView.Show();
	}
	public UiWebPageData Data
	{
		get
		{
			return mData;
		}
	}
	
	UiWebPageData mData
	{
		get
		{
			return mPrivateData ?? (mPrivateData = new UiWebPageData());
		}
		set
		{
			mUIData = value;
			mPrivateData = value;
		}
	}

	protected override void ClearUIComponents()
	{			
		Text = null;
		
		TxtTitle = null;
		
		mData = null;
	}
}
}
