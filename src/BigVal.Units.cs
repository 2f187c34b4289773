/*
 * Handles number strings made of a float mantissa and an optional two-letter suffix, where each
 * suffix step is a factor of 1000: no suffix is unit 0, "AA" is 1, "AB" is 2 and "BA" is 27. The
 * Scale methods and MultFloat split a string with GetUnit and GetRealNum and bring both mantissas
 * to the smaller unit. They compute in float and rebuild the string through FixRealNum and
 * GetStrUnit. The file also holds a BigVal percentage helper and a base-36 digit-string adder.
 */
using System;
using UnityEngine;

/// <summary>
/// 大整数计算
/// </summary>
public partial class BigVal
{
    /// <summary>
    /// 百分比
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param> 
    /// <returns></returns>
    public static float GetPrecent(BigVal a, BigVal b)
    {
        if (b == BigVal.Zero)
        {
            return 0;
        }
        // Integer division keeps whole percent. a=150 and b=300 give 15000/300 = 50, so rate is
        // 0.5. a=1 and b=300 give 0, which the next check raises to 0.01, so a positive a never
        // reports zero.
        float rate = float.Parse((a * new BigVal("100", false) / b).Num) / 100;
        if (rate <= 0&&a>BigVal.Zero)
        {
            rate = 0.01f;
        }
        return rate;
    }

    /// <summary>
    /// 乘除法
    /// </summary>
    public static string ScaleMul(string a, float b)
    {
        // The mantissa is divided by b and renormalized. FixRealNum only moves the unit upward, so
        // a quotient below 1 keeps the original unit with a fractional mantissa.
        int ua = GetUnit(a);
        return FixRealNum(GetRealNum(a) / b, ua, ua);
    }

    /// <summary>
    /// 加法
    /// </summary>
    public static string ScaleAdd(string a, string b)
    {
        if (a == null && b == null)
        {
            return null;
        }
        else if (a == null)
        {
            return b;
        }
        else if (b == null)
        {
            return a;
        }
        int ua = GetUnit(a);
        int ub = GetUnit(b);
        int us = ua - ub;

        // A unit gap above 3 means a factor above 1000^3, and the operand with the larger unit is
        // returned unchanged.
        if (Mathf.Abs(us) > 3)
        {
            if (ua > ub)
            {
                return a;
            }
            else
            {
                return b;
            }
        }

        float ra = GetRealNum(a);
        float rb = GetRealNum(b);

        // The larger-unit mantissa is scaled down into the smaller unit before adding. "2.000AB" +
        // "500.000AA" gives 2000 + 500 = 2500, which FixRealNum turns into "2.500AB".
        if (us > 0)
        {
            ra *= Mathf.Pow(1000, us);
        }else if(us < 0)
        {
            rb *= Mathf.Pow(1000, Math.Abs(us));
        }
       
        return FixRealNum(ra + rb, ua, ub); 
    }

    /// <summary>
    /// 减法
    /// </summary>
    public static string ScaleSub(string a, string b)
    {

        if (a == null && b == null)
        {
            return null;
        }
        else if (a == null)
        {
            return b;
        }
        else if (b == null)
        {
            return a;
        }
        int ua = GetUnit(a);
        int ub = GetUnit(b);
        int us = ua - ub;

        // With a unit gap above 3, a is returned unchanged, whichever operand is larger.
        if (Mathf.Abs(us) > 3)
        {
            return a;
        }

        float ra = GetRealNum(a);
        float rb = GetRealNum(b);

        if (us > 0)
        {
            ra *= Mathf.Pow(1000, us);
        }
        else if (us < 0)
        {
            rb *= Mathf.Pow(1000, Math.Abs(us));
        }
        return FixRealNum(ra - rb, ua, ub);
    }

    /// <summary>
    /// 乘float
    /// </summary>
    public static string MultFloat(string a, float q)
    {
        return FixRealNum(GetRealNum(a) * q, GetUnit(a), GetUnit(a));
    }

    /// <summary>
    /// 转为真实字符
    /// </summary>
    public static string FixRealNum(float f, int unitA, int unitB)// 转换
    {
        int us = 0;
        // Divides by 1000 until the mantissa is below 1000, adding the number of steps to the
        // smaller input unit. The mantissa is printed with three decimals. Values below 1000,
        // negatives included, keep the smaller unit.
        while (f / 1000 >= 1)
        {
            f /= 1000;
            us++;
        }
        return f.ToString("f3") + GetStrUnit(Mathf.Min(unitA, unitB) + us); 
    }

    /// <summary>
    /// A是否大于等于B
    /// </summary>
    public static bool isACanSubB(string a, string b)
    {
        int ua = GetUnit(a);
        int ub = GetUnit(b);
        int us = ua - ub;

        // A unit gap above 3 decides by unit alone; otherwise the mantissas are compared after
        // scaling to the smaller unit.
        if (us > 3) return true;
        if (us < -3) return false;

        float ra = GetRealNum(a);
        float rb = GetRealNum(b);

        if (us > 0)
        {


            ra *= Mathf.Pow(1000, us);
        }
        else if (us < 0)
        {

            rb *= Mathf.Pow(1000, -us);
        }
        if (ra >= rb)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得单位
    /// </summary>
    public static int GetUnit(string a)
    {
        if (string.IsNullOrEmpty(a))
        {
            return -1; // 空
        }
        // A last character below 'A' means no suffix, which is unit 0. Otherwise the last two
        // characters are read as (second-last - 'A') * 26 + (last - 'A' + 1), so "AZ" is 26 and
        // "BA" is 27; null or empty gives -1.
        if (a[a.Length - 1] < 65)//如果末位不是ABCD 就是ASCLL码 无效单位
        {
            return 0;
        }
        int ka = a[a.Length - 1];
        return ((a[a.Length - 2]) - 65) * 26 + (ka - 64);
    }

    /// <summary>
    /// 获得AA~ZZ单位
    /// </summary>
    public static string GetStrUnit(int num)//获取单位
    {
        if (num == 0)
        {
            return "";
        }
        // Inverts GetUnit: an picks the first letter and bn the second, with a remainder of 0
        // mapped to 26, so 26 gives "AZ" and 27 gives "BA". Units above 676 take the else branch
        // and get a longer letter prefix.
        int an = (num - 1) / 26;
        int bn = (num) % 26;
        if (bn == 0)
        {
            bn = 26;
        }
        string res2 = "";
        if (an < 26)
        {
            res2 = (char)(an + 65) + "" + (char)(bn + 64);
            return res2;
        }
        else
        {
            res2 = ((char)(bn + 64)) + "";
        }
        while (an >= 0)
        {
            int min = an % 26;
            an -= 26;
            res2 = (char)(min + 65) + res2;
        }
        return res2;
    }

    /// <summary>
    /// 取得实际数字
    /// </summary>
    public static float GetRealNum(string num)
    {
        if (GetUnit(num) > 0)
        {
            // The suffix is always the last two characters, so the mantissa is everything before
            // them.
            return float.Parse(num.Substring(0, num.Length - 2));
        }
        return float.Parse(num);
    }

    #region 10##26
    /// <summary>
    /// 返回AA~ZZZZZZ的字符串相加
    /// </summary>  
    public static string SAdd(string a, string b)
    {
        // Adds two base-36 digit strings (0-9, then A-Z), right-aligned and carrying at 36. A
        // carry out of the top digit adds a leading "1", so "Z" + "1" gives "10".
        if (b.Length > a.Length)
        {
            string s = a;
            a = b;
            b = s;
        }

        string res = "";
        int rNum = 0;
        int ext = 0;

        for (int i = a.Length - 1; i >= 0; i--)
        {
            int iva = a.Length - b.Length;
            if (i - iva >= 0)
            {
                rNum = ToNum(a[i]) + ToNum(b[i - iva]) + ext;
            }
            else
            {
                rNum = ToNum(a[i]) + ext;
            }
            ext = rNum / 36;
            rNum = rNum % 36;
            if (i == 0 && ext > 0)
            {
                res = "1" + ToChar(rNum) + res;
            }
            else
            {
                res = ToChar(rNum) + res;
            }
        }
        return res;
    }

    /// <summary>
    /// 转换成数字
    /// </summary>
    /// <param name="a">0~9AB~~Z</param>
    /// <returns></returns> 
    public static int ToNum(char a)
    {
        // '0'-'9' map to 0-9 and 'A'-'Z' map to 10-35. Characters above 'Z', lowercase included,
        // give 0, and characters below '0' give negative values.
        if (a < 58)
        {
            return a - 48;
        }
        else if (a < 91)
        {
            return a - 65 + 10;
        }
        return 0;
    }

    /// <summary>
    /// 转换成字母
    /// </summary>
    /// <param name="a">0~9AB~~Z</param>
    /// <returns></returns> 
    public static char ToChar(int a)
    {
        // Values outside 0-35 give a space.
        char f = ' ';
        if (a < 10)
        {
            f = (char)(a + 48);
        }
        else if (a < 36)
        {
            f = (char)(a - 10 + 65);
        }
        return f;
    }
    #endregion

    #region 映射
    public static string ToMap(string num)
    {
        return num;
    }

   

    #endregion
}
