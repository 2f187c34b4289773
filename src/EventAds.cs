/// <summary>
/// 广告 SDK 回调, 各平台的 AdsReward 按 platform 过滤
/// </summary>
public class EventAds
{
    public bool OnReward;
    public bool OnClick;
    public bool OnError;
    public bool OnShow;
    public bool OnClose;
    public int platform;
    public string IdAndroid;
    public int NumClick;
    public string MsgCode;
    public string MsgError;
}
