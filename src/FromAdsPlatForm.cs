/// <summary>
/// 广告平台, 也是 AdsMgr.IdReward 的第二维和上报的 type
/// </summary>
public enum FromAdsPlatForm
{
    GroMore = 2,
    GDT = 3,
    Kuais = 4,
}
