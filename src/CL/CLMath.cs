using System.Collections.Generic;

namespace CL
{
    /// <summary>
    /// CLMath 在 CL 中的名字, 多了列表的扩展写法
    /// </summary>
    public static class CLMath
    {
        public static long GetUnixTime(int unit = 1)
        {
            return global::CLMath.GetUnixTime(unit);
        }

        public static T RollOneByArr<T>(this List<T> arr)
        {
            return global::CLMath.RollOneByArr(arr);
        }
    }
}
