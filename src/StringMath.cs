/// <summary>
/// 数字字符串运算
/// </summary>
public static class StringMath
{
    /// <summary>
    /// a 是否大于 b, 同 BigVal.isBigger
    /// </summary>
    public static bool isBigger(string a, string b)
    {
        return BigVal.isBigger(a, b);
    }
}
