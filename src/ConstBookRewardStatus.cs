/// <summary>
/// 等级奖励状态 (服务器 status)
/// </summary>
public enum ConstBookRewardStatus
{
    CanGet = 1,
    Have = 2,
}
