/*
 * Sign-and-magnitude big integer: Num holds the unsigned digit string and Negative the sign. Every
 * operator settles the sign itself and hands the magnitudes to the string routines Add, Sub, Mult,
 * Dev and isBigger. Arithmetic operators return new instances, and the int overloads first wrap
 * the int through the int constructor. ToString gives a shortened display with a magnitude suffix.
 */
using System;
using UnityEngine;

/// <summary>
/// 大整数计算
/// </summary>
public partial class BigVal
{
    /// <summary>
    /// The digits of the absolute value; the string routines expect plain digits with no sign or
    /// leading zeros.
    /// </summary>
    public string Num = "0";
    public bool Negative = false;

    public static BigVal Zero = new BigVal("0", false);
    public BigVal() { }
    public BigVal(string num, bool negative = false)
    {
        Num = num;
        Negative = negative;
    }

    public BigVal(int num)
    {
        // The sign is taken before Math.Abs, and int.MinValue makes Math.Abs throw
        // OverflowException.
        Negative = num < 0;
        num = Math.Abs(num);
        Num = num.ToString();
    }

    public override string ToString()
    {
        string num = this.Num;
        // Shortened display that ignores Negative. Values under 4 digits are shown as is and 4
        // digits get one comma ("1,234"). Longer values show the first three digits with a point
        // after the leading thousands group, plus a suffix: "12345" gives "12.3K", "1234567" gives
        // "1.23M" and "123456" gives "123K".
        if (num.Length < 4)
        {
            return num;
        }
        else if (num.Length == 4)
        {
            return string.Format("{0},{1}", num[0], num.Substring(1));
        }
        else
        {
            string res = num.Substring(0, 3);
            switch (num.Length % 3)
            {
                case 1:
                    res = res.Insert(1, ".");
                    break;
                case 2:
                    res = res.Insert(2, ".");
                    break;
                default:
                    break;
            }

            // The table has 11 entries, so a Num longer than 33 digits indexes past it and throws
            // IndexOutOfRangeException.
            string[] chars = { "", "K", "M", "G", "T", "P", "E", "Z", "Y", "B", "S" };

            // A length that is a multiple of 3 fills its top group, so it takes the previous
            // suffix.
            if (num.Length % 3 != 0)
            {
                res += chars[num.Length / 3];
            }
            else
            {
                res += chars[num.Length / 3 - 1];
            }

            return res;
        }
    }
    public static bool operator >(BigVal a, BigVal b)
    {

        // Two nonnegative values compare by magnitude, and mixed signs are decided by sign alone.
        // For two negatives the larger magnitude is the smaller value, so the magnitude result is
        // inverted.
        if (!a.Negative  && !b.Negative )
        {
            if (a.Num == b.Num )
            {
                return false;
            }
            else
            {
                return isBigger(a.Num, b.Num);
            }
        }
        else if (!a.Negative  && b.Negative)
        {
            return true;
        }
        else if (a.Negative  && !b.Negative)
        {
            return false;
        }
        else if (a.Negative  && b.Negative )
        {
            if (a.Num == b.Num )
            {
                return false;
            }
            else
            {
                return !isBigger(a.Num, b.Num);
            }
        }
        return false;

    }

    public static bool operator <(BigVal a, BigVal b)
    {

        if (!a.Negative && !b.Negative )
        {
            if (a.Num == b.Num )
            {
                return false;
            }
            else
            {
                // Once equal strings are excluded, not bigger means smaller.
                return !isBigger(a.Num, b.Num);
            }
        }
        else if (!a.Negative && b.Negative)
        {
            return false;
        }
        else if (a.Negative && !b.Negative)
        {
            return true;
        }
        else if (a.Negative && b.Negative)
        {
            if (a.Num == b.Num)
            {
                return false;
            }
            else
            {
                return isBigger(a.Num, b.Num);
            }
        }
        return false;
    }

    public static bool operator >=(BigVal a, BigVal b)
    {
        if (!a.Negative && !b.Negative)
        {
            if (a.Num == b.Num)
            {
                return true;
            }
            else
            {
                return isBigger(a.Num, b.Num);
            }
        }
        else if (!a.Negative && b.Negative)
        {
            return true;
        }
        else if (a.Negative && !b.Negative)
        {
            return false;
        }
        else if (a.Negative && b.Negative)
        {
            if (a.Num == b.Num)
            {
                return true;
            }
            else
            {
                return !isBigger(a.Num, b.Num);
            }
        }
        return false;
    }
    public static bool operator <=(BigVal a, BigVal b)
    {
        if (!a.Negative && !b.Negative)
        {
            if (a.Num == b.Num)
            {
                return true;
            }
            else
            {
                return !isBigger(a.Num, b.Num);
            }
        }
        else if (!a.Negative && b.Negative)
        {
            return false;
        }
        else if (a.Negative && !b.Negative)
        {
            return true;
        }
        else if (a.Negative && b.Negative)
        {
            if (a.Num == b.Num)
            {
                return true;
            }
            else
            {
                return isBigger(a.Num, b.Num);
            }
        }
        return false;
    }
    public static BigVal operator +(BigVal a, BigVal b)
    {
        BigVal clone = null;
        // Equal signs add the magnitudes and keep the sign. Mixed signs subtract with Sub, whose
        // out flag gives the sign: 3 + (-5) becomes Sub("3","5") = "2" with negative true, which
        // is -2.
        if (!a.Negative  && !b.Negative )
        {
            clone = new BigVal(Add(a.Num, b.Num), false);
        }
        else if (!a.Negative  && b.Negative)
        {
            bool negative = false;
            clone = new BigVal(Sub(a.Num, b.Num, out negative), negative);
        }
        else if (a.Negative  && !b.Negative)
        {
            bool negative = false;
            clone = new BigVal(Sub(b.Num, a.Num, out negative), negative);
        }
        else if (a.Negative  && b.Negative)
        {
            clone = new BigVal(Add(a.Num, b.Num), true);
        }
        return clone;
    }
    public static BigVal operator +(BigVal a, int b)
    {
        return a + new BigVal(b);
    }
    public static BigVal operator +(int a, BigVal b)
    {
        return new BigVal(a) + b;
    }
    public static BigVal operator -(BigVal a, BigVal b)
    {

        BigVal clone = null;
        // Works as a plus the negated b. Two nonnegatives subtract, and opposite signs add the
        // magnitudes with a's sign. Two negatives become |b| - |a|, so -3 - (-5) is Sub("5","3") =
        // 2.
        if (!a.Negative  && !b.Negative)
        {
            bool negative = false;
            clone = new BigVal(Sub(a.Num, b.Num, out negative), negative);
        }
        else if (!a.Negative && b.Negative)
        {
            bool negative = false;
            clone = new BigVal(Add(a.Num, b.Num), negative);
        }
        else if (a.Negative && !b.Negative)
        {
            clone = new BigVal(Add(a.Num, b.Num), true);
        }
        else if (a.Negative && b.Negative)
        {
            bool negative = false;
            clone = new BigVal(Sub(b.Num, a.Num, out negative), negative);
        }
        return clone;
    }
    public static BigVal operator -(BigVal a, int b)
    {
        return a - new BigVal(b);
    }
    public static BigVal operator -(int a, BigVal b)
    {
        return new BigVal(a) - b;
    }
    public static BigVal operator *(BigVal a, BigVal b)
    {
        BigVal clone = null;
        // The product is negative exactly when the signs differ.
        if (a.Negative == b.Negative )
        {
            clone = new BigVal(Mult(a.Num, b.Num), false);
        }
        else
        {
            clone = new BigVal(Mult(a.Num, b.Num), true);
        }
        return clone;
    }
    public static BigVal operator *(BigVal a, int b)
    {
        return a * new BigVal(b);
    }
    public static BigVal operator *(int a, BigVal b)
    {
        return new BigVal(a) * b;
    }
    public static BigVal operator /(BigVal a, BigVal b)
    {
        BigVal clone = null;
        // Same sign rule as multiplication. Dev truncates, so -7 / 2 gives -3: Dev("7","2") stops
        // at multiple 8 and steps back to 6, giving digit 3.
        if (a.Negative == b.Negative )
        {
            clone = new BigVal(Dev(a.Num, b.Num), false);
        }
        else
        {
            clone = new BigVal(Dev(a.Num, b.Num), true);
        }
        return clone;
    }
    public static BigVal operator /(BigVal a, int b)
    {
        return a / new BigVal(b);
    }
    public static BigVal operator /(int a, BigVal b)
    {
        return new BigVal(a) / b;
    }
}
