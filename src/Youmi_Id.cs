/// <summary>
/// 激励广告位 (AdsMgr.IdReward 的第一维)
/// </summary>
public enum Youmi_Id
{
    領取免费见面礼 = 1,
}
