// Stand-in for the UniWebView component: "opens" a page by fetching it with UnityWebRequest (so it goes to GAME_SERVER); what it shows is logged.
using UnityEngine;
using UnityEngine.Networking;

public class UniWebView : MonoBehaviour
{
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    /// <summary>Raised on the frame loop when a page has been loaded.</summary>
    public event PageFinishedDelegate OnPageFinished;

    /// <summary>Where the view sits on the screen, in pixels.</summary>
    public Rect Frame { get; set; }
    /// <summary>The address of the page that was loaded last ("about:blank" for an HTML string).</summary>
    public string Url { get; private set; }

    int mLoads;

    public void Load(string url)
    {
        int load = ++mLoads;
        Url = url;
        var request = UnityWebRequest.Get(url);
        request.SendWebRequest().completed += _ =>
        {
            if (this == null || load != mLoads) return;
            if (request.result == UnityWebRequest.Result.ConnectionError) { Debug.Log("UniWebView: " + url + " failed: " + request.error); return; }
            Debug.Log("UniWebView: page " + url + " loaded: " + request.downloadHandler.text);
            OnPageFinished?.Invoke(this, (int)request.responseCode, url);
        };
    }

    public void LoadHTMLString(string htmlString)
    {
        int load = ++mLoads;
        Url = "about:blank";
        PlayerLoop.Post(() => { if (this != null && load == mLoads) OnPageFinished?.Invoke(this, 200, Url); });
    }

    public void Show() { Debug.Log("UniWebView: shown " + Url); }
    public void Hide() { Debug.Log("UniWebView: hidden " + Url); }
}
