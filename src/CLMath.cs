/*
 * Static helpers used across the game: random picks backed by UnityEngine.Random, Unix-second
 * timestamps and countdown text, random strings, dotted version comparison, MD5 hex digests and a
 * world-to-UI position conversion. The countdown methods call GetUnixTime and pass the remaining
 * seconds to GetSpanTime or GetSpanTime2. Both version comparers run the same PadVersion then
 * GetVersionNum steps. The other helpers stand alone, and none of them keeps state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.UI;
public static class CLMath
{
    //抛硬币
    public static bool RollCoin() 
    {
        // The integer Range excludes its upper bound, so values 0 to 48 give true: 49 chances in
        // 100.
        return UnityEngine.Random.Range(0, 100) < 49;
    }
    /// <summary>
    /// 0~99
    /// </summary>
    /// <returns></returns>
    public static int RollIn100() 
    {
        return UnityEngine.Random.Range(0, 100);
    }
    /// <summary>
    /// 随机抽出一个obj
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    public static object RollOne(params object[] objs) 
    {
        // Picks uniformly from 0 to Length-1. With no arguments the index is 0, which is out of
        // range, and the indexing throws.
        int rollIndex = UnityEngine.Random.Range(0, objs.Length);
        return objs[rollIndex];
    }
    /// <summary>
    /// 随机抽出一个k值
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    public static int RollOneIndex(params object[] objs)
    {
        return UnityEngine.Random.Range(0, objs.Length);
    }
    /// <summary>
    /// 输入字符串 返还抽取字符串
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="spit"></param>
    /// <returns></returns>
    public static string RollOneByString(string msg,char spit = '#') 
    {
        // The split array is passed as the params array itself, so one segment is picked rather
        // than the whole array. Empty segments, such as the middle of "a##b", count as candidates.
        object[] strs = msg.Split(spit);
        return RollOne(strs) as string;
    }
    /// <summary>
    /// 随机抽出一个int
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static int RollOneByArr(List<int> arr)
    {
        int rollIndex = UnityEngine.Random.Range(0, arr.Count);
        return arr[rollIndex];
    }
    public static T RollOneByArr<T>(this List<T> arr) 
    {
        // Extension form of the list pick. An empty list gives index 0, and the indexer throws
        // ArgumentOutOfRangeException.
        int rollIndex = UnityEngine.Random.Range(0, arr.Count);
        return arr[rollIndex];
    }
    /// <summary>
    /// 判断两个颜色是否相近
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool IsColorSimilar(Color32 a, Color32 b, float rate = 0.1f) 
    {
        // Colors count as similar when each of r, g and b differs by at most 12 out of 255; alpha
        // is not compared. Example: (100,100,100) and (112,90,100) are similar, but (100,100,113)
        // is not.
        if(
            Mathf.Abs(a.r - b.r)<=12
            &&
            Mathf.Abs(a.g - b.g) <= 12
            &&
            Mathf.Abs(a.b - b.b) <= 12
          )
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 精确到秒的时间戳
    /// </summary>
    /// <returns></returns>
    public static long GetUnixTime()
    {
        DateTime date = System.DateTime.Now;
        date = date.ToUniversalTime();
        // 621355968000000000 is the tick count of the Unix epoch, and one second is 10,000,000
        // ticks, so this yields whole Unix seconds, truncated.
        return (date.Ticks - 621355968000000000L) / (10000000);
    }
    public static DateTime GetDateTime(long unix) 
    {
        // Inverse of GetUnixTime: seconds go back to ticks plus the epoch offset. The result has
        // DateTimeKind.Unspecified but holds UTC wall time.
        return new DateTime(10000000L * unix + 621355968000000000L);
    }
    /// <summary>
    /// 自定义精度
    /// </summary>
    /// <param name="unit"></param>
    /// <returns></returns>
    public static long GetUnixTime(int unit = 1)
    {
        DateTime date = System.DateTime.Now;
        date = date.ToUniversalTime();
        // unit divides ticks-per-second to change the resolution: unit 1000 gives 10000 ticks per
        // step, which is milliseconds. A unit that does not divide 10,000,000 evenly is truncated
        // by integer division. A call with no argument binds to the parameterless overload.
        return (date.Ticks - 621355968000000000L) / (10000000/unit);
    }

    /// <summary>
    /// 获取日期戳 20210901
    /// </summary>
    /// <returns></returns>
    public static long GetUnixData() 
    {
        DateTime date = System.DateTime.Now;
        // Packs the local date into one decimal number, year*10000 + month*100 + day, so a later
        // day always compares greater.
        return date.Year * 10000
            + date.Month * 100
            + date.Day;
    }
    public static string LongDateTimeToDateTimeString(this long longDateTime
        , string type = "yyyy-MM-dd HH:mm:ss"
        ) 
    {
        DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Treats the value as Unix seconds in UTC, converts it to the device's local time zone,
        // then formats it with the given pattern.
        return d.AddSeconds(longDateTime).ToLocalTime().ToString(type);
    }
    /// <summary>
    /// 输入秒 输出时间字符串
    /// </summary>
    /// <param name="diff"></param>
    /// <returns></returns>
    public static string GetSpanTime(long diff) 
    {
        // Hours are not wrapped at 24, and D2 only pads, so 3725 gives "01:02:05" and 360000 gives
        // "100:00:00".
        return string.Format("{0:D2}:{1:D2}:{2:D2}", diff / 3600, diff / 60 % 60, diff % 60);
    }
    /// <summary>
    /// 输出分秒格式
    /// </summary>
    /// <param name="diff"></param>
    /// <returns></returns>
    public static string GetSpanTime2(long diff)
    {
        // Hours are dropped: 3725 seconds gives "02:05", the minutes and seconds of 1:02:05.
        return string.Format("{0:D2}:{1:D2}", diff / 60 % 60, diff % 60);
    }
    /// <summary>
    /// 获取小时
    /// </summary>
    /// <param name="diff"></param>
    /// <returns></returns>
    public static string GetSpanHour(long diff)
    {
        // Whole hours only, with no padding: 7199 gives "1".
        return string.Format("{0:D}", diff / 3600);
    }
    /// <summary>
    /// 输入结束时间 输出 00:00:00格式
    /// </summary>
    /// <param name="end"></param>
    /// <returns></returns>
    public static string GetSpanTimeByEnd(long end) 
    {
        long unixNow = GetUnixTime();
        // end is an absolute Unix second. A past or current end yields the zero text instead of a
        // negative span.
        long diff = end - unixNow;
        if (diff > 0) 
        {
            return GetSpanTime(diff);
        }
        return "00:00:00";
    }
    /// <summary>
    /// 输入结束时间 输出 00:00格式
    /// </summary>
    /// <param name="end"></param>
    /// <returns></returns>
    public static string GetSpanTimeByEnd2(long end) 
    {
        long unixNow = GetUnixTime();
        long diff = end - unixNow;
        if (diff > 0) 
        {
            return GetSpanTime2(diff);
        }
        return "00:00";
    }
    /// <summary>
    /// 输入结束时间 是否正在倒计时
    /// </summary>
    /// <param name="end"></param>
    /// <returns></returns>
    public static bool IsCountDown(long end) 
    {
        long unixNow = GetUnixTime();
        long diff = end - unixNow;
        // True only while end is still in the future relative to GetUnixTime.
        return diff > 0;
    }
    /// <summary>  
    /// 生成随机字符串   
    /// </summary>  
    /// <param name="length">目标字符串的长度</param>  
    /// <param name="useNum">是否包含数字，1=包含，默认为包含</param>  
    /// <param name="useLow">是否包含小写字母，1=包含，默认为包含</param>  
    /// <param name="useUpp">是否包含大写字母，1=包含，默认为包含</param>  
    /// <param name="useSpe">是否包含特殊字符，1=包含，默认为不包含</param>  
    /// <param name="custom">要包含的自定义字符，直接输入要包含的字符列表</param>  
    /// <returns>指定长度的随机字符串</returns>  
    public static string GetRandomString(int length, bool useNum = true, bool useLow = true, bool useUpp = true, bool useSpe = false, string custom = "")
    {
        byte[] b = new byte[4];
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(b);
        // System.Random is seeded from four bytes of the cryptographic generator, so calls made in
        // quick succession do not share a clock-based seed.
        System.Random r = new System.Random(BitConverter.ToInt32(b, 0));
        // s starts as null, so length 0 returns null rather than an empty string. Custom
        // characters go first in the pool, and repeated characters raise their odds.
        string s = null, str = custom;
        if (useNum == true) { str += "0123456789"; }
        if (useLow == true) { str += "abcdefghijklmnopqrstuvwxyz"; }
        if (useUpp == true) { str += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
        if (useSpe == true) { str += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~"; }
        for (int i = 0; i < length; i++)
        {
            // With every set disabled and custom empty, Next(0, 0) returns 0 and Substring on the
            // empty pool throws.
            s += str.Substring(r.Next(0, str.Length), 1);
        }
        return s;
    }
    /// <summary>
    /// 随机种子
    /// </summary>
    /// <returns></returns>
    public static System.Random GetRandom() 
    {
        // Seeds from a fresh Guid's hash, so instances made in the same tick differ.
        return new System.Random(Guid.NewGuid().GetHashCode());
    }

    public static float Px2Dp(float px) 
    {
        // Converts pixels to density-independent units at 160 per inch: 320 px on a 320 dpi screen
        // gives 160.
        return px * 160 / Screen.dpi;
    }
    /// <summary>
    /// 比较版本
    /// </summary>
    /// <param name="now"></param>
    /// <param name="max">Str1是否大于 str2</param>
    /// <returns></returns>
    public static int compareVersion(string now, string max)
    {
        string[] str1 = now.Split('.');
        string[] str2 = max.Split('.');
        // Both inputs are padded with "0" to the longer length, so "1.2" and "1.2.0" compare
        // equal. Returns 1 when max is higher than now, 0 when they are equal, and -1 when now is
        // higher.
        int len = Math.Max(str1.Length, str2.Length);
        int now_ver = GetVersionNum(PadVersion(str1, len));
        int max_ver = GetVersionNum(PadVersion(str2, len));
        if (max_ver > now_ver)
        {
            return 1;
        }
        else if (max_ver == now_ver)
        {
            return 0;
        }
        return -1;
    }
    public static int CompareVersion(string now, string max)
    {
        string[] str1 = now.Split('.');
        string[] str2 = max.Split('.');
        // Same computation and return values as compareVersion.
        int len = Math.Max(str1.Length, str2.Length);
        int now_ver = GetVersionNum(PadVersion(str1, len));
        int max_ver = GetVersionNum(PadVersion(str2, len));
        if (max_ver > now_ver)
        {
            return 1;
        }
        else if (max_ver == now_ver)
        {
            return 0;
        }
        return -1;
    }
    public static int GetVersionNum(string[] s2)
    {
        int verNum = 0;
        for (int i = 0; i < s2.Length; i++)
        {
            // Each segment is a base-100 digit, most significant first: "1.2.3" gives 1*10000 +
            // 2*100 + 3 = 10203. Segments are expected to stay below 100, since a larger one
            // spills into its neighbour. A non-numeric segment makes int.Parse throw.
            verNum += int.Parse(s2[i]) * (int)Mathf.Pow(100, s2.Length - 1 - i);
        }
        return verNum;
    }
    private static string[] PadVersion(string[] s, int len)
    {
        // Fills len slots with "0" and copies the given segments over the front, leaving trailing
        // zeros for the missing ones.
        string[] r = Enumerable.Repeat("0", len).ToArray();
        Array.Copy(s, r, s.Length);
        return r;
    }
    /// <summary>
    /// 计算文本MD5
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string CalcMD5(string str)
    {
        //将字符串转换为byte[]数组
        byte[] byteBuffer = Encoding.UTF8.GetBytes(str);
        using (MD5 md5 = MD5.Create())
        {
            // Hashes the UTF-8 bytes; the 16-byte digest becomes 32 lowercase hex characters.
            byte[] hashCode = md5.ComputeHash(byteBuffer);
            StringBuilder sBuilder = new StringBuilder();
            //逐个字节转换为16进制数
            for (int i = 0; i < hashCode.Length; i++)
            {
                sBuilder.Append(hashCode[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }
    }

    /// <summary>
    /// 世界坐标转换UI坐标
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="CamWorld"></param>
    /// <param name="rect"></param>
    /// <param name="CamUi"></param>
    /// <returns></returns>
    public static Vector3 WorldToUiPoint(Transform obj, Camera CamWorld, RectTransform rect, Camera CamUi) 
    {
        Vector3 wp = CamWorld.WorldToScreenPoint(obj.position);
        Vector2 v2;
        // Converts the world camera's screen point into rect's local space as seen through the UI
        // camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, wp, CamUi, out v2);
        // A fixed 450 is added to y after the conversion. The Vector2 is returned as a Vector3
        // with z set to 0.
        v2.y += 450;
        return v2;
    }
}
