/// <summary>
/// 激励广告位 (AdsMgr.IdReward 的第一维)
/// </summary>
public enum AdsPos
{
    RewardAi = 7,
    RewardSale = 8,
}
