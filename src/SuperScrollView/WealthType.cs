/// <summary>
/// 明细类型 (VmDetails.type)
/// </summary>
public enum WealthType
{
    DIAMOND = 2,
    MONEY = 3,
}
