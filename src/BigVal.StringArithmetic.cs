/*
 * Does unsigned decimal arithmetic on digit strings, walking the digits from the right with a
 * carry or borrow. It also compares digit strings, does truncated long division, strips leading
 * zeros and draws a random value in a range. Mult builds its result through repeated Add calls.
 * Dev drives isBigger, isBiggerEqual, Add, Sub and RemoveZero, and Rand combines Sub, RemoveZero
 * and Add. Inputs are plain digit strings without a sign, and without leading zeros for the
 * length-based comparisons to hold; each character goes through int.Parse, so anything other than
 * a digit throws FormatException.
 */
using UnityEngine;
using System;

public partial class BigVal
{



    /// <summary>
    ///     返回两个正整数字符串相加之后的正整数
    /// </summary>
    /// <param name="numA">整数A</param>
    /// <param name="numB">整数B</param>
    /// <returns>A+B</returns>
    public static string Add(string numA, string numB)
    {
        string more = "";
        string less = "";
        string res = "";
        int sum = 0;
        int digit = 0;

        // The longer string drives the loop, and the shorter one is right-aligned against it by
        // the length difference. An empty string adds as zero, which lets Mult start its running
        // sum from "".
        if (numA.Length > numB.Length)
        {
            more = numA;
            less = numB;
        }
        else
        {
            more = numB;
            less = numA;
        }

        for (int i = more.Length - 1; i >= 0; i--)
        {
            if (i - (more.Length - less.Length) >= 0)
            {
                sum = int.Parse(more[i].ToString()) + int.Parse(less[i - (more.Length - less.Length)].ToString()) + digit;
            }
            else
            {
                sum = int.Parse(more[i].ToString()) + digit;
            }
            // The carry is split off for every digit except the leftmost, so a final carry stays
            // in sum and is written as two characters. For "95" + "7", i=1 gives 12, which becomes
            // 2 carry 1; i=0 gives 9+1=10, so res becomes "102".
            if (i > 0)
            {
                digit = sum / 10;
                sum = sum % 10;
            }
            res = sum + res;
        }

        return res;
    }


    /// <summary>
    ///     返回两个正整数字符串相减之后的整数字符串
    /// </summary>
    /// <param name="numA">整数A</param>
    /// <param name="numB">整数B</param>
    /// <returns>A-B</returns>
    public static string Sub(string numA, string numB, out bool negative)
    {
        string more = "";
        string less = "";
        string res = "";
        int value = 0;
        negative = false;
        int sum = 0;
        int digit = 0;
        // Picks the larger operand. A longer string wins outright, and equal lengths are compared
        // digit by digit from the left. negative is set only when numB is larger, and the returned
        // string is always the magnitude.
        if (numA.Length > numB.Length)
        {
            more = numA;
            less = numB;
        }
        else
        if (numA.Length == numB.Length)
        {
            // value ends as the number of leading equal digits, plus one when the first difference
            // is not in the last position. Equal strings return "0" at once, with negative false.
            for (int i = 0; i < numA.Length; i++)
            {
                if (int.Parse(numA[i].ToString()) == int.Parse(numB[i].ToString()))
                {
                    more = numA;
                    less = numB;
                    if (i == numA.Length - 1)
                    {
                        return "0";
                    }
                    else if (i < numA.Length - 1)
                    {
                        value++;
                    }
                }
                else if (int.Parse(numA[i].ToString()) > int.Parse(numB[i].ToString()))
                {
                    if (i < numA.Length - 1)
                    {
                        value++;
                    }
                    more = numA;
                    less = numB;
                    // Moving i past the end stops the scan at the first differing digit.
                    i = numA.Length;

                }
                else if (int.Parse(numA[i].ToString()) < int.Parse(numB[i].ToString()))
                {
                    if (i < numA.Length - 1)
                    {
                        value++;
                    }
                    more = numB;
                    less = numA;
                    negative = true;
                    i = numA.Length;
                }
            }
        }
        else
        {
            more = numB;
            less = numA;
            negative = true;
        }

        // Subtracts less from more, right-aligned. digit holds the borrow as 0 or -1, and a column
        // that goes negative adds 10.
        for (int i = more.Length - 1; i >= 0; i--)
        {

            if (i - (more.Length - less.Length) >= 0)
            {

                sum = int.Parse(more[i].ToString()) - int.Parse(less[i - (more.Length - less.Length)].ToString()) + digit;
                if (sum < 0)
                {
                    sum = sum + 10;
                    digit = -1;
                }
                else
                {
                    digit = 0;
                }


            }
            else
            {
                sum = int.Parse(more[i].ToString()) + digit;

                if (sum < 0)
                {
                    sum = sum + 10;
                    digit = -1;
                }
                else
                {
                    digit = 0;
                }
            }
            // Keeps only the lowest more.Length - value + 1 digits, dropping the equal leading
            // digits whose result is zero. For "1500" - "1499", value is 2, so the digits at
            // positions 3, 2 and 1 are kept as "001", and the strip below turns that into "1".
            if (res.Length <= (more.Length - value))
            {
                res = sum + res;
            }
        }

        // Strips leading zeros but leaves at least one digit, so a zero result stays "0".
        while (res.Length > 1 && res.StartsWith("0"))
        {
            res = res.Substring(1, res.Length - 1);
        }

        return res;
    }


    /// <summary>
    ///     返回两个正整数字符串相乘之后的正整数字符串
    /// </summary>
    /// <param name="numA">整数A</param>
    /// <param name="numB">整数B</param>
    /// <returns>A*B</returns>
    public static string Mult(string numA, string numB)
    {
        string res = "";
        // Schoolbook multiplication: each digit-pair product is shifted left by appending zeros,
        // as many as the two digits' combined distance from the right end, then added into res.
        // For "12" * "3", 2*3 gives "6" and 1*3 shifted once gives "30", so res is "36". The work
        // grows with the product of the two lengths, each step being a full string Add.
        for (int i = numA.Length - 1; i >= 0; i--)
        {
            for (int j = numB.Length - 1; j >= 0; j--)
            {
                int sum = int.Parse(numB[j].ToString()) * int.Parse(numA[i].ToString());
                int length = (numB.Length - 1 - j) + (numA.Length - 1 - i);
                string str = sum.ToString();
                for (int k = 0; k < length; k++)
                {
                    str += "0";
                }
                res = Add(res, str);
            }
        }
        // A zero operand makes Add produce strings such as "00", so leading zeros are removed down
        // to a single "0".
        while (res.Length > 1 && res.StartsWith("0"))
        {
            res = res.Substring(1, res.Length - 1);
        }
        return res;
    }


    /// <summary>
    ///     比较两整数字符串大小
    /// </summary>
    /// <param name="numA">整数A</param>
    /// <param name="numB">整数B</param>
    /// <returns>A大返回true,否则false</returns>
    public static bool isBigger(string numA, string numB)
    {
        bool res = false;

        // A longer string counts as larger only when neither has leading zeros. For equal lengths
        // the first differing digit from the left decides, and equal strings give false, so the
        // test is strict.
        if (numA.Length > numB.Length)
        {
            res = true;
        }
        else
        if (numA.Length == numB.Length)
        {
            for (int i = 0; i < numA.Length; i++)
            {
                if (int.Parse(numA[i].ToString()) > int.Parse(numB[i].ToString()))
                {
                    res = true;
                    i = numA.Length;
                }
                else if (int.Parse(numA[i].ToString()) < int.Parse(numB[i].ToString()))
                {
                    res = false;
                    i = numA.Length;
                }
                else
                {
                    res = false;
                }
            }
        }
        else
        {
            res = false;
        }

        return res;
    }
    public static bool isBiggerEqual(string numA, string numB)
    {
        // Exact string equality returns true first, which turns the isBigger logic into
        // greater-or-equal. "007" and "7" are not equal strings, so they fall through to the
        // length check.
        if (numA == numB)
        {
            return true;
        }

        bool res = false;


        if (numA.Length > numB.Length)
        {
            res = true;
        }
        else
        if (numA.Length == numB.Length)
        {
            for (int i = 0; i < numA.Length; i++)
            {
                if (int.Parse(numA[i].ToString()) > int.Parse(numB[i].ToString()))
                {
                    res = true;
                    i = numA.Length;
                }
                else if (int.Parse(numA[i].ToString()) < int.Parse(numB[i].ToString()))
                {
                    res = false;
                    i = numA.Length;
                }
                else
                {
                    res = false;
                }
            }

        }
        else
        {
            res = false;
        }
        return res;
    }


    /// <summary>
    ///     返回整数字符串A除以整数字符串B的整数部分
    /// </summary>
    /// <param name="numA">整数A</param>
    /// <param name="numB">整数B</param>
    /// <returns>A/B整数部分</returns>
    public static string Dev(string numA, string numB)
    {
        // The early returns cover a smaller dividend ("0"), equal strings ("1"), a divisor of "1"
        // and a zero operand. A "0" divisor therefore yields "0" and does not throw.
        if (isBigger(numB, numA))
        {
            return "0";
        }
        else if (numA == numB)
        {
            return "1";
        }
        else if (numB == "1")
        {
            return numA;
        }
        else if (numA == "0" || numB == "0")
        {
            return "0";
        }
        else
        {
            string res = "";
            string tempb = numB;
            string tempa = "";

            // Long division: each pass brings the next digit of numA down into the running
            // remainder tempa. RemoveZero drops the leading zero left by an exact earlier step; a
            // remainder that becomes "" compares as smaller than numB.
            for (int i = 0; i < numA.Length; i++)
            {
                tempa = tempa + numA[i];
                tempa = RemoveZero(tempa);

                if (isBigger(tempa, tempb))
                {
                    // tempb steps through 2, 3, ... times numB while tempa still reaches it. At
                    // the first multiple above tempa, k is the quotient digit: tempb steps back to
                    // k times numB and tempa becomes the remainder. For Dev("156","12"), "1" gives
                    // no digit, "15" gives digit 1 with remainder 3, and "36" gives digit 3 with
                    // remainder 0, so the result is "13".
                    for (int k = 0; k < 11; k++)
                    {
                        if (isBiggerEqual(tempa, tempb))
                        {
                            tempb = Add(tempb, numB);
                        }
                        else
                        {
                            bool nag;
                            tempb = Sub(tempb, numB, out nag);
                            tempa = Sub(tempa, tempb, out nag);
                            res = res + (k % 10);
                            // k = 12 ends the loop, and tempb returns to numB for the next digit.
                            k = 12;
                            tempb = numB;
                        }
                    }
                }
                else if (tempa == tempb)
                {
                    // A running remainder exactly equal to numB gives digit 1 and leaves remainder
                    // "0".
                    tempa = "0";
                    res += "1";
                    tempb = numB;
                }
                else
                {
                    // A zero digit is written only after the first nonzero digit, so the quotient
                    // has no leading zeros.
                    if (res.Length > 0)
                    {
                        res += "0";
                    }
                    tempb = numB;
                }
            }

            return res;
        }
    }


    /// <summary>
    ///     返回移除整数字符串首部0的字符串
    /// </summary>
    /// <param name="str">待移除的字符串</param>
    /// <returns>移除后的字符串</returns>
    public static string RemoveZero(string str)
    {
        string clone = "";
        // first turns true at the first nonzero character and stays true, so inner zeros are kept.
        // An empty or all-zero input returns "" rather than "0", which Dev and Rand handle.
        bool first = false;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != '0')
            {
                first = true;
            }
            if (first)
            {
                clone += str[i];
            }
        }
        return clone;
    }


    /// <summary>
    /// 随机整数
    /// </summary>
    /// <param name="start">开始</param>
    /// <param name="end">结束</param>
    /// <returns></returns>
    public static BigVal Rand(BigVal a, BigVal b)
    {
        // Only the magnitudes are passed on, so the signs of a and b are ignored and the result is
        // nonnegative.
        return new BigVal(Rand(a.Num, b.Num), false);
    }
    public static string Rand(string start, string end)
    {
        // Ordering the bounds keeps span = end - start nonnegative.
        if (BigVal.isBigger(start, end))
        {
            string swap = start;
            start = end;
            end = swap;
        }

        string res = "";

        bool negative;
        string span = Sub(end, start, out negative);
        // Int Random.Range excludes its upper bound, so the leading digit is 0 to one below the
        // span's first digit and the others are 0 to 8.
        res = UnityEngine.Random.Range(0, int.Parse(span.Substring(0, 1))) + "";
        for (int i = 1; i < span.Length; i++)
        {
            res += UnityEngine.Random.Range(0, 9) + "";
        }

        // Leading zeros from the random digits are removed, and an all-zero draw becomes "0". The
        // offset is then added to start, so the result is never below start.
        res = RemoveZero(res);
        if (res == "")
        {
            res = "0";
        }
        res = Add(start, res);

        return res;
    }



}
