/*
 * Mostly [Serializable] field-only containers, where each InfoBase subclass wraps one data object
 * or list. Two types carry logic. EMS.getOne builds an EMS locally by rolling one prize from the
 * role-0 entry of the home NPC role list and turning that prize's "min-max" text into an amount.
 * DataMine keeps per-user counters and a queue of jewel amounts keyed by type. AddJewel merges
 * amounts into ListJewelUp and calls ReportJewel, which posts the whole queue; on success or code
 * -500, RemoveSentJewel subtracts only the snapshot that was sent. The static isUpJewel flag is
 * shared by every DataMine and lets only one async void report run at a time.
 */
using System;
using System.Collections.Generic;
using QFramework;

[Serializable]
public class EMS : InfoBase
{
    public EMSData data;

    /// <summary>
    /// Returns null when no role in the list has role == 0. Otherwise only the first such role is
    /// used. When frist is true, prizes whose reward_type is "diamond" are left out of the roll.
    /// </summary>
    public static EMS getOne(bool frist)
    {
        EMS ep = new EMS();
        ep.data = new EMSData();
        ep.data.award = new EMSType();
        foreach (ItemStreetRole item in MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc.role_list)
        {
            if (item.role == 0)
            {
                // Built fresh on each call, so the filter never changes item.prize_arr itself.
                List<ItemPrizeArr> tempLi = new List<ItemPrizeArr>();
                foreach (ItemPrizeArr a in item.prize_arr)
                {
                    if (frist)
                    {
                        if (a.reward_type != "diamond")
                            tempLi.Add(a);
                    }
                    else
                    {
                        tempLi.Add(a);
                    }
                }
                // The roll draws only from tempLi, so with frist true a diamond prize cannot be
                // chosen.
                ItemPrizeArr one = CLMath.RollOneByArr<ItemPrizeArr>(tempLi);
                ep.data.award.type = one.reward_type;
                // num holds a range such as "10-50". The text before the dash is the low bound and
                // the text after it is the high bound.
                string[] uu = one.num.Split('-');
                float tr, tr2;
                // TryParse sets its out value to 0 when a part does not parse, so a bad bound
                // becomes 0.
                float.TryParse(uu[0], out tr);
                float.TryParse(uu[1], out tr2);
                // Unity's float Random.Range can return either bound. For "10-50" it might give
                // 23.7. A "coin" award keeps the fraction, and any other type is floored to 23.
                ep.data.award.num = UnityEngine.Random.Range(tr, tr2);
                if (ep.data.award.type != "coin")
                    ep.data.award.num = UnityEngine.Mathf.Floor(ep.data.award.num);
                // Returns from inside the loop, so later role-0 entries are never reached.
                return ep;
            }
        }
        return null;
    }

}
[Serializable]
public class EMSData : DataRewardVerify
{
    public EMSType award;
    public long cooling_sec;
}

[Serializable]
public class EMSType
{
    public string type;
    public float num;
}

[Serializable]
public class GetForReward : InfoBase
{
    public GetForRewardRe data;
}

/// <summary>
/// Carries the same is_spite, is_device_spite, check_device_alia, check_device_td and ads_play
/// fields as DataLeafletIndex, next to the reward and both NPC role shapes.
/// </summary>
[Serializable]
public class GetForRewardRe : DataRewardVerify
{
    public GetForRewardData reward;
    public ItemStreetRole npc_role;
    public ItemNPC npc_role_new;
    public bool is_spite;
    public bool is_device_spite;
    public bool check_device_alia;
    public bool check_device_td;
    public ItemAdsPlay ads_play;

}

[Serializable]
public class GetForRewardData
{
    public int user_id;
    public ulong diamond;
    public ulong coin;
    public int offline_speed;
    public float add_coin;
    public GetForRewardDataStreet street;
    public float add_num;
    public string award_type;
    public long cooling_sec;
    public uint residue_num;
    public long add_prosperity;
    public long add_diamond;
}

[Serializable]
public class GetForRewardDataStreet
{
    public int user_id;
    public ulong prosperity;
    public ulong up_fee;
    public long double_start_time;
    public long double_end_time;

}

[Serializable]
public class FriendShip : InfoBase
{
    public FriendShipData data;
}

[Serializable]
public class FriendShipData
{
    public float earnings_total;
    public float receive_limit;
    public float friends_total;
    public float tribute_earnings;
    public FriendShipLast last_user;
    public FriendShipStarLastInfo first_earnings_rank;
    public ChannelInfo channel;
    public float today_earnings;
    public float total_earnings;
    public string intro;
    public bool is_show_channel;
    public int show_onekey_num;
    public bool is_bind_lastid;
}
[Serializable]
public class Bubble : InfoBase
{
    public BubbleData data;
}

[Serializable]
public class BubbleData
{
    public List<ItemFriendTribute> tribute;
}

[Serializable]
public class ItemFriendTribute : ItemBase
{
    public string head_img;
    public float earnings;
    public int id;
}

/// <summary>
/// FriendShipLast and FriendShipLastData declare the same two fields. FriendShipData.last_user is
/// typed as FriendShipLast.
/// </summary>
[Serializable]
public class FriendShipLast  // 上家
{
    public int is_exist;
    public FriendShipLastInfo info;

}

[Serializable]
public class FriendShipLastData
{
    public int is_exist;
    public FriendShipLastInfo info;
}

[Serializable]
public class FriendShipLastInfo
{

    public string head_img;
    public string user_nickname;
    public string qq_account;
    public string wx_account;
    public int is_visible;

}

[Serializable]
public class FriendShipStarLastInfo  // 年度親友星星 上家
{
    public string head_img;
    public string user_nickname;
    public int lastid_num;
    public float tribute_total;
    public string qq_account;
    public string wx_account;
}

[Serializable]
public class TributeReceive : InfoBase
{
    public TributeReceiveData data;
}

/// <summary>
/// Derives from InfoBase itself, so besides these three values it also holds whatever members
/// InfoBase declares. FriendTributeRankData below does the same.
/// </summary>
[Serializable]
public class TributeReceiveData : InfoBase
{

    public float add_tribute;
    public float earnings_total;
    public float all_money; //领取总金额
}

[Serializable]
public class ChannelInfo  // 渠道信息
{
    public int apply_condition;
    public float today_money;
    public float all_distribution_log;
    public float amount;
    public int is_channel;
}

[Serializable]
public class FriendTributeRank : InfoBase
{
    public FriendTributeRankData data;
}

[Serializable]
public class FriendTributeRankData : InfoBase
{
    public List<ItemFriendTributeRank> list;
    public int allpage;
}

[Serializable]
public class ItemFriendTributeRank : ItemBase
{
    public string head_img;
    public string user_nickname;
    public float tribute_total;
}

[Serializable]
public class FriendMyInvite : InfoBase
{
    public FriendMyInviteData data;
}

[Serializable]
public class FriendMyInviteData
{
    public List<ItemFriendMyInviteData> list;
    public int allpage;
    public int one_count;
    public int two_count;
    public int three_count;
}

[Serializable]
public class ItemFriendMyInviteData : ItemBase
{
    public string head_img;
    public string user_nickname;
    public long create_time;
    public int is_withdraw;
    public int user_level;
    public string qq_account;
    public string wx_account;
    public string invite_code;
    public float y_every_tribute;
    public float every_tribute;
    public float total_earning;
}

[Serializable]
public class InfoChannelDetail : InfoBase
{
    public DataChannelDetail data;
}

/// <summary>
/// The three profit values are strings, while the matching add_num counts are floats.
/// </summary>
[Serializable]
public class DataChannelDetail
{
    public string today_profit;
    public float today_add_num;
    public string month_profit;
    public float month_add_num;
    public string all_profit;
    public float all_add_num;
    public DateChannelStage stage;
}

[Serializable]
public class DateChannelStage
{
    public string stage_title;
    public string stage_money;
    public string stage_bg_money;
    public string stage_speed;
}

[Serializable]
public class FriendTributeLog : InfoBase
{
    public FriendTributeLogData data;
}

[Serializable]
public class FriendTributeLogData
{
    public List<ItemFriendTributeLog> list;
    public int allpage;
}

[Serializable]
public class ItemFriendTributeLog : ItemBase
{
    public long day;
    public float earnings;
}

[Serializable]
public class InfoFriTributeLog : InfoBase
{
    public DataFriTributeLog data;
}

[Serializable]
public class DataFriTributeLog
{
    public List<ItemFriTributeLog> list;
    public int allpage;
}

[Serializable]
public class ItemFriTributeLog : ItemBase
{
    public string user_nickname;
    public string head_img;
    public float total_earning;
    public string invite_code;
}

[Serializable]
public class MyInviteCode : InfoBase
{
    public MyInviteCodeData data;
}

[Serializable]
public class MyInviteCodeData
{
    public long invite_code;
    public int invite_num;
    public int invite_num2;
    public string rule;
}

[Serializable]
public class ExlporeNum : InfoBase
{
    public ExlporeNumData data;
}

[Serializable]
public class ExlporeNumData
{
    public int free_num;
    public int explore_stock;
    public long cooling_sec;
    public int video_num; // 看视频	一天限制次数
    public long video_time; // 看视频	冷却时间
}
[Serializable]
public class ExlporeFreeEnter : InfoBase
{
    public ExlporeFreeEnterData data;
}

/// <summary>
/// award is the single result, and orther holds the other items as ItemExlpore, which adds per-item
/// fields to the same type, number and lv.
/// </summary>
[Serializable]
public class ExlporeFreeEnterData
{
    public ExlporeFreeEnterDataAward award;
    public List<ItemExlpore> orther;
    public long cooling_sec;
}

[Serializable]
public class ExlporeFreeEnterDataAward
{
    public string type;
    public float number;
    public int lv;
}

/// <summary>
/// Besides type, number and lv, it declares fields with initial values: Vec3 and Vec3Pos start at
/// Vector3.zero, and CanTouch and IsShow start true. The remaining fields start at their defaults.
/// </summary>
[Serializable]
public class ItemExlpore : ItemBase
{
    public string type;
    public float number;
    public int lv;
    public bool HasSel;
    public UnityEngine.Vector3 Vec3 = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 Vec3Pos = UnityEngine.Vector3.zero;
    public bool CanTouch = true;
    public int state;
    public int Step;
    public bool IsShow = true;
    public int index;
    public int is_open;

}

[Serializable]
public class ItemExlporeExit : ItemBase
{
    public string type;
    public float number;
}

[Serializable]
public class ExlporeGetArard : InfoBase
{
    public ExlporeGetArardData data;
}

[Serializable]
public class ExlporeGetArardData
{

    public float add_coin;
    public long diamond;
    public ExlporeGetArardDataStree street;
    public long cooling_sec;
    public uint residue_num;
    public long add_prosperity;
    public ItemNPC npc_role_new;
}

[Serializable]
public class ExlporeGetArardDataStree
{
    public long prosperity;
    public ulong up_fee;
}

[Serializable]
public class InfoLeafletIndex : InfoBase
{
    public DataLeafletIndex data;
}

[Serializable]
public class DataLeafletIndex : DataRewardVerify
{
    public int leaflet;
    public long leaflet_update_time;
    public long cooling_sec;
    public int leaflet_stock;
    public bool is_income;
    public bool is_text;
    public int watchs_num;
    public int video_add_leaflet;
    public int is_leaflet_chance;
    public bool is_spite;
    public bool is_device_spite;
    public bool check_device_alia;
    public bool check_device_td;
    public ItemAdsPlay ads_play;
    public int up_speend_num;
    public long up_speend_time;
    /// <summary>
    /// Starts at 1 on construction, unlike the other numeric fields in this class, which start at
    /// zero.
    /// </summary>
    public long leaflet_double = 1;

    public void HandleCD()
    {
       
    }
}

[Serializable]
public class InfoLeafletAdd : InfoBase
{
    public DataLeafletAdd data;
}

[Serializable]
public class DataLeafletAdd
{
    public ItemLeafletAdd street;
}

[Serializable]
public class ItemLeafletAdd
{
    public int user_id;
    public long double_end_time;
    public int leaflet;
}

[Serializable]
public class InfoAddPower : InfoBase
{
    public DataAddPower data;
}

/// <summary>
/// Wraps an ItemUserPower under the DataRewardVerify base shared with EMSData, HomeGetCoinData and
/// DataLeafletIndex.
/// </summary>
[Serializable]
public class DataAddPower : DataRewardVerify
{
    public ItemUserPower power;
}

[Serializable]
public class Offline : InfoBase
{
    public OfflineData data;
}
[Serializable]
public class OfflineData
{
    public ulong add_coin;
    public long multiple;
    public long show_coin;
    public bool is_spite;
    public ItemAdsPlay ads_play;
    public bool is_offline;
    public float offline_double;

}

[Serializable]
public class HomeGetCoin : InfoBase
{
    public HomeGetCoinData data;
}

[Serializable]
public class HomeGetCoinData : DataRewardVerify
{
    public int finish_num;
    public long space_time;
    public float add_coin;
    public int all_num;
}

[Serializable]
public class ParamUser
{
    public int level;
    public int booth_id;
    public string other_booth;
    public long coin;
    public long prosperity;
}

[Serializable]
public class DataMine
{
    public long TimeSave;
    /// <summary>
    /// Static, so one flag covers every DataMine instance. While it is true, the async void
    /// ReportJewel returns at once.
    /// </summary>
    public static bool isUpJewel = false;
    public void AddJewel(long num, int type)
    {
        // Amounts or types of zero or below are dropped before the queue is touched.
        if (num <= 0 || type <= 0)
            return;
        // tempJewel is added to the queue only when no entry of this type exists yet.
        UpJewel tempJewel = new UpJewel(num, type);
        // New amounts are always queued. After a report only the amounts that were sent are
        // removed, so amounts added during the request stay queued.
        bool isMatch = false;
        // AddJewel keeps at most one entry per type. For example, AddJewel(3, 1) on a queue
        // holding {1:5} gives {1:8} rather than a second entry.
        foreach (var item in ListJewelUp)
        {
            if (item.type == type)
            {
                isMatch = true;
                item.Jewel += num;
                break;
            }
        }
        if (!isMatch)
            ListJewelUp.Add(tempJewel);
        MonoSingleton<DataMng>.Instance.FJewel = MonoSingleton<DataMng>.Instance.mFJewel;
        // If a report is already pending, this call returns at once. The new amount then waits in
        // the queue until the next AddJewel or ReportJewel call.
        ReportJewel();
    }

    /// <summary>
    /// async void, so callers cannot await it and exceptions are not observed. Each call sends the
    /// whole queue, unless a report is already in flight.
    /// </summary>
    public async void ReportJewel()
    {
        if(ListJewelUp.Count <= 0 || isUpJewel)
        {
            return;
        }
        // A queue of {1:8, 2:3} builds "1:8|2:3|". The trailing bar is cut next, giving
        // "updata=1:8|2:3".
        string jewelStr = "";
        List<UpJewel> sent = new List<UpJewel>();
        foreach (var item in ListJewelUp)
        {
            jewelStr += string.Format("{0}:{1}|", item.type, item.Jewel);
            // sent holds copies rather than the queue entries. Amounts merged into those entries
            // during the await are therefore not counted as sent.
            sent.Add(new UpJewel(item.Jewel, item.type));
        }
        jewelStr = jewelStr.Remove(jewelStr.Length - 1);
        string strReportData = "updata=" + jewelStr;
        UnityEngine.Debug.LogError(strReportData);
        // Set just before the await and cleared after it, so this overload turns away overlapping
        // calls only while the request is pending.
        isUpJewel = true;
        var spiteInfo = await WebUtil.PostSlience<InfoTiny>("report/diamondsup", ExternMethod.GetJsonArgs(strReportData));
        isUpJewel = false;
        // Code -500 also removes the sent amounts, so those are discarded rather than retried. Any
        // other failure keeps them for the next report.
        if (spiteInfo.success || -500 == spiteInfo.code)
        {
            RemoveSentJewel(sent);
            // Once the sent amounts are removed, FJewel takes the diamond value from the reply's
            // data.
            MonoSingleton<DataMng>.Instance.FJewel = spiteInfo.data.diamond;
        }
        if(-500 == spiteInfo.code)
        {
            Singleton<UiCenter>.Instance.ShowToast(spiteInfo.msg);
        }
    }
    /// <summary>
    /// 钻石上报
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public async System.Threading.Tasks.Task<T> ReportJewel<T>() where T : InfoBase, new()
    {
        // An empty queue returns a new T with code 1 and sends nothing. This overload never checks
        // isUpJewel, so it posts even while the other overload's request is pending.
        if(ListJewelUp.Count <= 0)
        {
            T infoFail = new T();
            infoFail.code = 1;
            return infoFail;
        }
        string jewelStr = "";
        List<UpJewel> sent = new List<UpJewel>();
        foreach (var item in ListJewelUp)
        {
            jewelStr += string.Format("{0}:{1}|", item.type, item.Jewel);
            sent.Add(new UpJewel(item.Jewel, item.type));
        }
        jewelStr = jewelStr.Remove(jewelStr.Length - 1);
        string strReportData = "updata=" + jewelStr;
        UnityEngine.Debug.LogError(strReportData);
        isUpJewel = true;
        // Sets the same static isUpJewel flag around its request, so the async void overload
        // returns early while this one waits.
        var spiteInfo = await WebUtil.PostSlience<InfoTiny>("report/diamondsup", ExternMethod.GetJsonArgs(strReportData));
        isUpJewel = false;
        if (spiteInfo.success || -500 == spiteInfo.code)
        {
            RemoveSentJewel(sent);
            MonoSingleton<DataMng>.Instance.FJewel = spiteInfo.data.diamond;
        }
        if (-500 == spiteInfo.code)
        {
            Singleton<UiCenter>.Instance.ShowToast(spiteInfo.msg);
        }
        // The reply is parsed as InfoTiny. The as cast hands it back when T is InfoTiny or one of
        // its base types.
        return spiteInfo as T;
    }

    /// <summary>
    /// Subtracts each sent amount from the first queue entry of the same type, then drops entries
    /// at zero or below. Example: {1:8} was sent and AddJewel(2, 1) ran during the request, making
    /// {1:10}. After removal {1:2} stays queued.
    /// </summary>
    private void RemoveSentJewel(List<UpJewel> sent)
    {
        foreach (var s in sent)
        {
            foreach (var item in ListJewelUp)
            {
                if (item.type == s.type)
                {
                    item.Jewel -= s.Jewel;
                    break;
                }
            }
        }
        ListJewelUp.RemoveAll(x => x.Jewel <= 0);
    }

    public int UserID = -1;
    /// <summary>
    /// 当前新手编号
    /// </summary>
    public int StepCurNovice = int.MaxValue;
    /// <summary>
    /// 最大新手编号
    /// </summary>
    public int StepMaxNovice = int.MaxValue;
    public int StepDrawFood;
    public long Coin = -10;
    public List<UpJewel> ListJewelUp = new List<UpJewel>();
    public List<UpJewel> ListJewelBack = new List<UpJewel>();
    public long Leaflet = -10;
    public float AddSpeedCur = -10;
    public long Prosperity = -10;
    public int CountAi = -10;
    /// <summary>
    /// Evaluated once per instance, at construction, as CLMath.GetUnixData() minus one.
    /// </summary>
    public long TimeFlagDay = CLMath.GetUnixData() - 1;
    /// <summary>
    /// True only while StepCurNovice is below StepMaxNovice. With both at their int.MaxValue
    /// defaults it is false until one of them is set.
    /// </summary>
    public bool IsNewGuide
    {
        get {
            return StepCurNovice < StepMaxNovice;
        }
    }
    /// <summary>
    /// 第一次抽奖不计广告
    /// </summary>
    public bool FirstLotteryAdd = true;

    /// <summary>
    /// 每日额外抽奖次数
    /// </summary>
    public int[] NumNpc = new int[8];
    /// <summary>
    /// 实际抽奖次数
    /// </summary>
    public int[] NumAdd = new int[8];
    /// <summary>
    /// 上次广告时间打点
    /// </summary>
    public long TimeFrequencyAddSpeed = 0;
    /// <summary>
    /// 上次广告冷却结束时间
    /// </summary>
    public long TimeEndOnAddSpeed = 0;
    /// <summary>
    /// 上次广告时间打点
    /// </summary>
    public long TimeFrequencyAddLeaflet = 0;
    /// <summary>
    /// 当前分享视频次数
    /// </summary>
    public int CountCurAdsAddSpeed = 0;
    /// <summary>
    ///当前分享视频次数
    /// </summary>
    public long CountCurAdsAddLeaflet = 0;
    /// <summary>
    /// 周期看视频次数
    /// </summary>
    public int CountWatchAds;
    /// <summary>
    /// 领取咖币状态 0、不可以 1、冷却中 2、可领取
    /// </summary>
    public int NumGetCoin;

    /// <summary>
    /// 开始领取咖币时间打点
    /// </summary>
    public long TimeStartGetCoin;
    /// <summary>
    /// 领取咖币倍率结束时间
    /// </summary>
    public long TimeEndCoinMultiple;
    /// <summary>
    /// 咖币倍率
    /// </summary>
    public int NumCoinMultiple;
    /// <summary>
    /// 是否需要强制转盘抽奖
    /// </summary>
    public int NumLotteryTurntable;
    /// <summary>
    /// 距离客人抽奖奖励次数
    /// </summary>
    public int NumLotteryAdd;
    /// <summary>
    /// 上次客人抽奖时间打点
    /// </summary>
    public long TimeStartLotteryAdd;
    /// <summary>
    /// 奖券小费上次客人抽奖时间打点
    /// </summary>
    public long TimeLeafletAdd;
}

[Serializable]
public class UpJewel
{
    public long Jewel;
    public int type;
    /// <summary>
    /// The amount comes first and the type second. The type is the key that AddJewel merges on and
    /// RemoveSentJewel matches.
    /// </summary>
    public UpJewel(long val, int type)
    {
        Jewel = val;

        this.type = type;
    }
}

/// <summary>
/// Unlike most wrappers here, data is the list itself rather than an object holding one.
/// </summary>
[Serializable]
public class InfoSellSpecail : InfoBase
{
    public List<ItemSnackSpecail> data;
}

[Serializable]
public class ItemSnackSpecail : ItemBase
{
    public string title;
    public string thumb;
    public float price;
    public int id;
    public bool is_seller;
    public string desc;
    public bool is_sure;
    public int num;
}

[Serializable]
public class InfoJewelDraw : InfoBase
{
    public DataJewelDraw data;
}

/// <summary>
/// Three tiers, primary, middle and senior, each pairing a need_point with its own arr_list of
/// possible results. user_point is the user's current point count.
/// </summary>
[Serializable]
public class DataJewelDraw
{
    public int user_point;
    public string point_str;
    public ItemJewelDraw primary_data;
    public ItemJewelDraw middle_data;
    public ItemJewelDraw senior_data;
    public List<ItemInvite> invite_list;
    public int today_invite_count;
}

[Serializable]
public class ItemJewelDraw
{
    public int need_point;
    public List<ItemArrList> arr_list;
}

[Serializable]
public class ItemArrList : ItemBase
{
    public int id;
    public string name;
    public string sign;
    public int num;
    public int probability;
    public string thumb;
    public int type;
}

[Serializable]
public class ItemInvite : ItemBase
{
    public int invite_num;
    public int add_point;
    public bool enought;
}

[Serializable]
public class InfoJewelDrawResult : InfoBase
{
    public DataJewelDrawResult data;
}

[Serializable]
public class DataJewelDrawResult
{
    public int result_id;
    public long user_diamond;
    public long add_diamond;
    public int user_point;
}

[Serializable]
public class MsgAnd
{
    public int status;
    public string instructions;
    public int result;
    public string msg;
}
