/*
 * Wraps calls into the current Android activity through an AndroidJavaObject that the Activity
 * property fetches once and caches. Calls that report back pass this object's name and a method
 * name so the Java side can reply through UnitySendMessage. OnWechatLogin turns the auth code into
 * an EventWechatLogin. OnKsRewardVideo turns the Kuaishou reward callbacks into EventAds for the
 * ad objects listening for them.
 */
using QFramework;
using UnityEngine;

/// <summary>
/// 与安卓端的桥: 调用当前 Activity 的方法, 安卓端用 UnitySendMessage 回调本对象
/// </summary>
public class BridgeAndroid : MonoSingleton<BridgeAndroid>
{
    AndroidJavaObject mActivity;

    AndroidJavaObject Activity
    {
        get
        {
            if (mActivity == null)
            {
                mActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            }
            return mActivity;
        }
    }

    public string GetNowVersion()
    {
        return Activity.Call<string>("getVersionName");
    }

    public void RegisterAppWechat()
    {
        Activity.Call("registerAppWechat");
    }

    /// <summary>
    /// 微信授权, 结果回调 OnWechatLogin
    /// </summary>
    public void WechatLogin()
    {
        // Relies on the singleton's GameObject name staying unchanged until the callback arrives.
        Activity.Call("wechatLogin", gameObject.name, nameof(OnWechatLogin));
    }

    void OnWechatLogin(string code)
    {
        TypeEventSystem.Send(new EventWechatLogin() { code = code, channel_id = DataMng.Instance.CHANNEL_ID });
    }

    public void InitAliCheck()
    {
        Activity.Call("initAliCheck");
    }

    public void AliGetDiviceToken()
    {
        Debug.Log("AliDeviceToken:" + Activity.Call<string>("aliGetDeviceToken"));
    }

    /// <summary>
    /// 同盾风控黑盒, 登录后由 UiCenter.ReqTDFKInfo 上报
    /// </summary>
    public void ReqTDFKSDK()
    {
        // Stored on DataMng for a later upload rather than returned.
        DataMng.Instance.TDFKBLACKBOX = Activity.Call<string>("getTdBlackBox");
    }

    public void onEventPurchase(string type)
    {
        Activity.Call("onEventPurchase", type);
    }

    public void OpenMoneyTask(string uid, string token)
    {
        Activity.Call("openMoneyTask", uid, token);
    }

    /// <summary>
    /// scene 0 好友 1 朋友圈
    /// </summary>
    public void WeChatShare_Image(int scene, byte[] image, byte[] thumb)
    {
        Activity.Call("weChatShareImage", scene, image, thumb);
    }

    string mKsAdsId;

    /// <summary>
    /// 快手激励视频, 安卓端把 SDK 回调发给 OnKsRewardVideo: rewarded, closed, error:code:msg
    /// </summary>
    public void ShowKsRewardVideo(string id)
    {
        // Remembered so the event carries the id that DelOnReward compares against.
        mKsAdsId = id;
        Activity.Call("showKsRewardAd", id, gameObject.name, nameof(OnKsRewardVideo));
    }

    void OnKsRewardVideo(string msg)
    {
        // Splits into at most three parts, so the message may itself contain colons:
        // "error:40001:bad id: x" gives code "40001" and message "bad id: x".
        var parts = msg.Split(new[] { ':' }, 3);
        var ea = new EventAds() { platform = (int)FromAdsPlatForm.Kuais, IdAndroid = mKsAdsId };
        switch (parts[0])
        {
            case "rewarded":
                ea.OnReward = true;
                break;
            case "closed":
                ea.OnClose = true;
                break;
            case "error":
                ea.OnError = true;
                ea.MsgCode = parts[1];
                ea.MsgError = parts[2];
                break;
            default:
                // Any other prefix is dropped without sending an event.
                return;
        }
        TypeEventSystem.Send(ea);
    }

    /// <summary>
    /// 保存到相册
    /// </summary>
    public void SavePhoto(byte[] png, string fileName)
    {
        Activity.Call("savePhoto", png, fileName);
    }
}
