/*
 * Defines the serializable reply and request shapes for the game's server endpoints, grouped by
 * screen. Most InfoX reply classes derive from InfoBase and add a data field of a DataX type,
 * which in turn holds ItemX entries or lists. A few classes add logic over their data:
 * InfoHomeIndex looks up booths and NPC roles and rolls a reward, ItemUserPower drains stamina
 * into MyTimer, ItemDairy formats a stamina percentage, InfoBucket refreshes buckets in place, and
 * the tribute and friend replies merge further pages into their lists. ParamTiny is the outgoing
 * request body, turned into JSON by JsonUtility.
 */
using System;
using System.Collections.Generic;

using LitJson;
using QFramework;
using UnityEngine;
using UnityEngine.Networking;

//测试数据
[Serializable]
public class InfoTest
{
    /// <summary>
    /// Holds "-100" until a code is assigned. Unlike InfoBase, this class keeps its code as a
    /// string, and it does not derive from InfoBase, so it has no success flag.
    /// </summary>
    private string mCode = "-100";

    public string msg;
    public int time;
    public string data;
    public string user;

    public string code
    {
        set
        {
            mCode = value;
        }
        get
        {
            return mCode;
        }
    }
}//测试数据
#region 看广告翻倍
/// <summary>
/// Shared base of DataTiny and DataUsers, so both replies carry these device-check flags and an
/// ads_play rule set.
/// </summary>
[Serializable]
public class DataRewardVerify
{
    //价格倍数0-翻倍  1-正常
    //"0:青铜会员（50%） 16:黄金会员（80%） 17:钻石会员 (130%)";
    public int is_spite;
    //(关闭后弹框开启) true开 false关
    public bool is_device_spite;
    //验证用户设备账户是否变更(关闭按钮) true开 false关
    public bool check_device_alia;
    //验证用户设备账户是否变更(点击按钮) true开 false关
    public bool check_device_td;
    public ItemAdsPlay ads_play;
}

#endregion
//检查游戏版本需要的参数
[Serializable]
public class InfoCheckVersion : InfoBase
{
    public DataCheckVersion data;
}
//检查游戏版本需要的参数
[Serializable]
public class DataCheckVersion
{
    //游戏版本
    public string version;
    //版本名
    public string version_name;
    //需要更新apk
    public string is_update_apk;
    //版本描述
    public string app_readme;
    //包大小
    public string app_size;
    //包名
    public string app_name;
    //当前操作系统 0-android 1-ios
    public string app_ios_download;
    public string app_type;
    //是否强制更新
    public string force;

}

#region 提示接口
[Serializable]
public class InfoTiny : InfoBase
{
    public DataTiny data;
}
/// <summary>
/// Inherits the device-check flags and ads_play from DataRewardVerify. It adds the token, the coin
/// and diamond balances, the user_money amount and the double-production start and end times.
/// </summary>
[Serializable]
public class DataTiny : DataRewardVerify
{
    public string token;
    /// <summary>
    /// 卖牛奶时间
    /// </summary>
    public long update_milk;
    /// <summary>
    /// 用户金币
    /// </summary>
    public long current_coin;
    /// <summary>
    /// 任务时间
    /// </summary>
    public long task_update_time;
    //管理费
    public int customer;
    public long double_start_time;
    public long double_end_time;
    public int num;
    public bool is_text;
    /// <summary>
    /// 钻石
    /// </summary>
    public long diamond;
    public float user_money;
}

//参数列表
[Serializable]
public class ParamTiny : ParamReception
{
    public string ads_id;
    public string ads_type;
    //邮件
    public int id;
    //消耗值
    public float consume;
    //当前角色
    public int role_id;
    //任务编号
    public int task_id;
    public int watch_ads;
    //随机数
    public string token;
    //摇一摇秘钥
    public string tdtoken;
    //cave参数
    public int good_id;
    public int level;
    public int is_withdraw;
    public int order_id;
    public string reception;
    public string real_name;
    public int up_num;
    public int page;
    public int pagesize;
    public long prosperity;
    public int booth_id;
    public string other_booth;
    public long coin;

    /// <summary>
    /// JsonUtility writes each public serializable field whether or not it was set, so unset
    /// numbers go out as 0.
    /// </summary>
    public string ToJson()
    {
        return JsonUtility.ToJson(this);
    }
}
#endregion
#region 登录界面
[Serializable]
public class InfoWechatRegister : InfoBase
{
    public DataWechatRegister data;
}
[Serializable]
public class DataWechatRegister
{
    public ItemUserInfo userinfo;
}
//用户数据
[Serializable]
public class ItemUserInfo
{
    public int user_id;
    /// <summary>
    /// token
    /// </summary>
    public string user_token = "aaa";
    /// <summary>
    /// 店铺列表
    /// </summary>
    public List<DataBooth> boothList = new List<DataBooth>();
    /// <summary>
    /// 抽卡剩余次数
    /// </summary>
    public int IndexTipsLuckDraw = 100;

    /// <summary>
    /// Field initializers run before this body, so a new instance ends with an empty user_token
    /// rather than "aaa". IndexTipsLuckDraw ends at 100 either way, and boothList starts as an
    /// empty list rather than null.
    /// </summary>
    public ItemUserInfo()
    {
        user_token = "";
        IndexTipsLuckDraw = 100;
    }
}

#endregion


#region Model数据
//账户属性
[Serializable]
public class DataPossession
{
    #region 变量
    public ulong coin;
    public uint diamond;
    public ulong offline_speed;
    public int user_level;
    //用户头像
    public string head_img;
    //是否在线销售
    public bool is_seller;
    public long rand_num;
    #endregion
}


//街道
[Serializable]
public class DataStreet
{
    public long user_id;
    public long prosperity;
    public ulong update_prosperity;

    /// <summary>
    /// 升级费用
    /// </summary>
    public ulong up_fee;

    public long double_start_time;
    public long double_end_time;

    //需要繁荣度
    public long need_prosperity;
}

#region 角色
[Serializable]
public class InfoStreetRole : InfoBase
{
    public ItemStreetRole data;
}
//角色对象
[Serializable]
public class ItemStreetRole
{
    public int id;
    public int role;
    public float waiting_sec = 15;

    /// <summary>
    /// 减少构成福利
    /// </summary>
    public int reduce_num;

    /// <summary>
    /// 冷却时间
    /// </summary>
    public long cooling_sec;

    //角色领取概率
    public int chance;

    //奖励类型
    public string reward_type;

    //奖励数量
    public float reward_num = 1;

    /// <summary>
    /// 游戏内随机列表
    /// </summary>
    public List<ItemPrizeArr> prize_arr;
    public int max_num;
}

/// <summary>
/// One possible outcome for an NPC reward. GetNpcReward reads num as a "min-max" range such as
/// "10-20", so the text needs a dash.
/// </summary>
[Serializable]
public class ItemPrizeArr
{
    //奖励类型
    public string reward_type;

    //概率
    public string num;
}
#endregion

#region 礼包礼金

[Serializable]
public class DataGift
{
    //开启时间
    public long open_time;
    //礼包个数
    public uint gift_number;
    //冷却时间
    public long cool_time;
}

#endregion
#endregion

#region Index
/// <summary>
/// Home reply with helper lookups. The NPC helpers walk data.npc_npc.role_list, so they need that
/// list to be present.
/// </summary>
[Serializable]
public class InfoHomeIndex : InfoBase
{
    public DataHomeIndex data;

    #region 逻辑

    /// <summary>
    /// 获取null柜子列表
    /// </summary>
    /// <returns>The empty rectption.</returns>
    public string GetEmptyRectption()
    {
        // Builds "id:count" pairs joined by '|' for the first six booths. The booths come from the
        // HomeIndex held by DataMng, not from this instance's own data, and the count is always 0.
        // With booth ids 1 to 6 the result is "1:0|2:0|3:0|4:0|5:0|6:0". Fewer than six booths
        // throws ArgumentOutOfRangeException.
        string result = "";

        for (int i = 0; i < 6; i++)
        {
            int id = MonoSingleton<DataMng>.Instance.HomeIndex.data.booth[i].id;

            int catCount = 0;
            result += string.Format("{0}:{1}|", id, catCount);
        }

        // Removes the trailing '|' left by the loop. The loop always appends six pairs, so the
        // string is never empty at this point.
        return result.Remove(result.Length - 1);
    }

    /// <summary>
    /// 获取可出租店铺数量
    /// </summary>
    /// <returns>The number rent.</returns>
    public int GetNumRent()
    {
        // Counts the booths in this reply's own data whose status flag is true. An empty booth
        // list gives 0.
        int count = 0;
        for (int i = 0; i < data.booth.Count; i++)
        {
            if (data.booth[i].status) count++;
        }

        return count;
    }
    /// <summary>
    /// 获取角色NPC信息
    /// </summary>
    /// <returns>The N.</returns>
    /// <param name="role">Role.</param>
    public ItemStreetRole getNPC(int role)
    {
        // Returns the first role_list entry whose role matches, or null when none does.
        foreach (ItemStreetRole item in data.npc_npc.role_list)
        {
            if (item.role == role)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 从详情随机一个奖励
    /// </summary>
    /// <returns>The N p reward.</returns>
    public EMSType GetNpcReward(int role)
    {
        foreach (ItemStreetRole item in data.npc_npc.role_list)
        {
            if (item.role == role)
            {
                // Picks one prize entry through CLMath.RollOneByArr. Its num text, such as
                // "10-20", becomes min 10 and max 20 below.
                var prize_arr = CLMath.RollOneByArr(item.prize_arr);
                EMSType emtValue = new EMSType();
                emtValue.type = prize_arr.reward_type;

                string[] strs = prize_arr.num.Split('-');

                float min, max;
                // A part that fails to parse leaves its bound at 0, and a num without a dash
                // throws at strs[1].
                float.TryParse(strs[0], out min);
                float.TryParse(strs[1], out max);
                // Unity's float Random.Range returns a value from min to max, both included. Any
                // type other than "coin" is then floored, so a roll of 3.7 from "2-5" becomes 3,
                // while a coin reward keeps 3.7.
                emtValue.num = UnityEngine.Random.Range(min, max);
                if (emtValue.type != "coin")
                {
                    emtValue.num = UnityEngine.Mathf.Floor(emtValue.num);
                }
                return emtValue;
            }
        }
        // Reached only when no role in role_list matches.
        return null;
    }

    #endregion
}
[Serializable]
public class ProsperousRule : InfoBase
{
    public string data;
}
/// <summary>
/// Root payload of the home reply. InfoHomeIndex reads booth and npc_npc.role_list from it.
/// </summary>
[Serializable]
public class DataHomeIndex
{
    //店面列表
    public List<DataBooth> booth;
    public DataPossession possession;
    public DataStreet street;
    public DataGift gift;
    //连体宣传单
    public DataLeafletIndex leaflet;
    public ItemUserPower userpower;
    public int too_coin;
    //大牌富豪参数
    public ItemNPC npc_npc;

    //新手奖励信息
    public DataOther other_data;

    //快捷领取金币信息
    public CoinData coin_data;

    //用户休息加油站时间信息
    public DataUsers user_data;

    //繁荣度控制属性
    public List<ItemProsperity> prosperity;

    //广告播放规则
    public ItemAdsPlay ads_play;

    //加速挂机消耗
    public DoubleData double_data;

    public DataLottery lottery;
    //大转盘
    public DataExplore explore_data;
    public bool is_auth;

    /// <summary>
    /// 提现设置的查看福币记录提示
    /// </summary>
    public string tip_notice;
}

[Serializable]
public class DataExplore
{
    public int max_num;
    /// <summary>
    /// Nested card lists start empty rather than null: each ListCfgCard holds its own list of
    /// CfgCard.
    /// </summary>
    public List<ListCfgCard> list = new List<ListCfgCard>();
}
[Serializable]
public class ListCfgCard
{
    public List<CfgCard> list = new List<CfgCard>();
}
[Serializable]
public class CfgCard
{
    //选中状态
    public bool sel;

    public string type;

    public float number;

    public int lv;
}
//幸运转盘规则
[Serializable]
public class DataLottery
{
    //时间显示间隔分钟 15分钟
    public int show_space_time;
    //金币数倒计时一阶段时间，(秒)，根据用户金币数量和时间1进行比较设置时间范围，然后随机选一个，并发送给客户端
    public long one_stage_space_time;
    //点完开转，倒计时二阶段时间，(秒)，duration_time_len
    public long two_stage_space_time;
    //看视频次数
    public int videos_number;
    //次数
    public int lottery_number;
    //购力抽奖次数
    public int watch_videos_lottery_number;
}
[Serializable]
public class DoubleData
{
    //加速费用比例
    public int double_income_set;
    //加速时间
    public long double_income_sec;
    //加速任务次数
    public int double_task_num;
}
[Serializable]
public class ItemNPC
{
    /// <summary>
    /// 角色指南
    /// </summary>
    public List<ItemStreetRole> role_list;

    //联络世界时间
    public int cooling_sec_min;
    public int cooling_sec_max;
}

//繁荣变化
[Serializable]
public class ItemProsperity
{
    public string prosperity_range;
    public long coin;
    public long add_speed;
    public long min_value;
    public long max_value;
    //金币产出读条速度
    public long coin_coefficient;
}
//新手任务 0-显示 1-不显示
[Serializable]
public class DataOther
{
    public int coin_task_num;
    public long coin_space_time;
    //连线路程开关
    public int is_turntable;
}
//快捷领取金币
[Serializable]
public class CoinData
{
    public int coin_task_num;
    public long coin_space_time;
    public float add_coin;
}
//用户金币
[Serializable]
public class DataUsers : DataRewardVerify
{
    //个人大恩设置开启值 true开  false关
    public bool is_limit_activity;
    //个人大恩设置自定义文本内容
    public string activity_title;
    //0关 1开启礼金按钮 继续播放动画
    public int is_limit_gift;
    public int gift_space_time;
    //广告当前观看次数
    public int watch_num_ads;

    public string device_spite_msg;

    public string activity_img;
    //倍数
    public float double_income_set;
    //加倍时间
    public long double_income_sec;
    //页面点击时间
    public long synchro_time;
    //今日是否已经签到
    public bool is_user_signin;
    //是否展示签到Tips
    public bool is_show_signin;
    /// <summary>
    /// 成稻草加成倍
    /// </summary>
    public int star_ratio = 1;

    /// <summary>
    /// 显示静态食材生产时间
    /// </summary>
    public long show_staple;
}
//体力属性
[Serializable]
public class ItemUserPower
{
    //当前行动力
    public float power;
    public long max;
    public float add_power_need_sec;
    public float reduce_power_need_sec;
    //观看视频可增加的次数
    public int speed_watch_num;
    public int up_speend_num;
    public int up_speend_time;

    //体力减少
    public void Sub(float PerSec)
    {
        // Drains stamina by PerSec / reduce_power_need_sec. With PerSec 1 and
        // reduce_power_need_sec 4, power falls by 0.25 and MyTimer's UserPowerForSub grows by
        // 0.25. The accumulator receives the full step even when the clamp below stops power at 0.
        var oneRaw = PerSec / reduce_power_need_sec;
        power -= oneRaw;
        MonoSingleton<MyTimer>.Instance.UserPowerForSub += oneRaw;
        // The clamp runs after the subtraction, so power may dip below 0 for one line but is never
        // left negative.
        if (power < 0) power = 0;
    }
}
//广告播放规则
[Serializable]
public class ItemAdsPlay
{
    //1-生效 0-关闭广告
    public int func_ads;
    //列表
    public int[] rotation
        = new int[2]
    {
        0,1
    };

    public int qq_ads_weight;
    public int csj_ads_weight;
    //快手广告
    public int ks_ads_weight;

    public bool ads_is_enable_control;
}
#endregion

#region 店铺
/// <summary>
/// Each booth carries its current values and next_ values for after an upgrade. GetNumRent counts
/// the booths whose status is true.
/// </summary>
[Serializable]
public class DataBooth
{
    //编号
    public int id;
    //店面类型
    public int type;
    public int star_level;
    public int level;
    //成本金额
    public long level_fee;
    //一次帮助猫的数量
    public int reception;

    public int wait_num;
    //升级星星的 条件[10,500]
    public List<int> lisStarLv;

    //没升级的烹饪时间
    public long cooking_seconds;

    //未升级的出售价格
    public ulong selling_price;
    //是否出租
    public bool status;
    public long rent;
    public long click_sub_seconds;
    public ulong SpeedOffline;
    public int LvAdd;
    //产出显示随机
    public int rand;

    //=====升级后的属性
    /// <summary>
    /// 升级后的星星
    /// </summary>
    public int next_star_level;
    public ulong next_selling_price;
    //升级后的接待量
    public int next_reception;
    //升级后的烹饪时间
    public long next_cooking_seconds;
}
#endregion

#region 挂机

//礼包信息
[Serializable]
public class ItemGift
{
    //开启时间
    public long open_time;
    //礼包个数
    public int gift_number;

    public long cool_time;
    //当前的冷却时间
    public System.DateTime TimeEndCD;
    /// <summary>
    /// Copies gift_number and cool_time and sets TimeEndCD to the local clock plus cool_time
    /// seconds; for example, a cool_time of 300 puts the end five minutes from now. open_time keeps
    /// its current value.
    /// </summary>
    public void SetVal(ItemGift item)
    {
        this.gift_number = item.gift_number;
        this.cool_time = item.cool_time;
        this.TimeEndCD = System.DateTime.Now.AddSeconds(item.cool_time);
    }
}

/// <summary>
/// Server fields sit beside the logic fields TimeEndDouble, MilkProductSec and TimeSync.
/// PowerPercent reads MilkProductSec against power_consume_speed.
/// </summary>
[Serializable]
public class ItemDairy
{
    public int id = 0;
    //体力
    public float power;
    //上次更新时间
    public long update_milk;
    //产出加速 当前数
    public int product_speed;
    //体力消耗
    public int power_consume_speed;
    //双倍生产时间
    public long double_sec;
    //开始时间
    public long start_time;
    //结束时间
    public long end_time;

    #region 逻辑变量
    //双倍时间点
    public long TimeEndDouble;
    //生产时间点
    public long MilkProductSec;
    //每次联网刷新同步到值
    public long TimeSync;
    #endregion

    public void AddMilk()
    {
        var timeSub = CLMath.GetUnixTime();
    }

    public string PowerPercent
    {
        get
        {
            // Zero or negative power shows the feed prompt instead of a percentage.
            if (power <= 0)
            {
                return "喂养";
            }
            else
            {
                // Adding half of power_consume_speed before dividing rounds to the nearest whole
                // number. With MilkProductSec 95 and power_consume_speed 10, (95 + 5) / 10 = 10,
                // shown as 体力10%. The half uses integer division, so a speed of 7 adds 3.
                var value = (float)(MilkProductSec + power_consume_speed / 2) / power_consume_speed;
                return string.Format("体力{0}%", (int)value);
            }
        }
    }
}
#endregion

#region 邮筒

[Serializable]
public class InfoBucket : InfoBase
{
    public DataBucket data;

    /// <summary>
    /// Resets every list entry whose bucket_id matches one, so duplicate ids are all refreshed. An
    /// unmatched bucket is not added to the list.
    /// </summary>
    public void UpdateOne(ItemBucket one)
    {
        foreach (var item in data.list)
        {
            if(one.bucket_id == item.bucket_id)
            {
                item.Reset(one);
                continue;
            }
        }
    }
}

[Serializable]
public class DataBucket : DataBase
{
    public List<ItemBucket> list;
    public long milk;
}

[Serializable]
public class ListBucket
{
    private List<ItemBucket> list;

}


[Serializable]
public class ItemBucket : ItemBase
{
    public int bucket_id;
    //数量
    public int num;
    //是否免费获取
    public int is_default;
    public long cost;
    public int capacity;
    public float sell_price;
    public int SelIndex;
    public string path;
    public string pic;

    /// <summary>
    /// Overwrites the fields in place, so anything holding a reference to this entry sees the new
    /// values. pic and the ItemBase fields mId, mChecked and mIsExpand keep their current values.
    /// </summary>
    public void Reset(ItemBucket item)
    {
        this.bucket_id = item.bucket_id;
        this.num = item.num;
        this.is_default = item.is_default;
        this.cost = item.cost;
        this.capacity = item.capacity;
        this.sell_price = item.sell_price;
        this.capacity = item.capacity;
        this.SelIndex = item.SelIndex;
        this.path = item.path;
    }

}
#endregion

#region 邮筒购买

[Serializable]
public class InfoBucketBuy : InfoBase
{
    public DataBucketBuy data;
}

[Serializable]
public class DataBucketBuy
{
    public long my_coin;
    public long sub_milk;
    public ItemBucket bucket;
}



#endregion

#region 金币明细

[Serializable]
public class InfoLogCoin : InfoBase
{
    public DataLogCoin data;
}

[Serializable]
public class DataLogCoin
{
    public List<ItemLogCoin> list;
    public int allpage;
}

[Serializable]
public class ItemLogCoin : ItemBase
{
    public string power_value;
    public string before_money;
    public string change_money;
    public string after_money;
    public int change_type;
    public long create_time;
    public string remark;
}
#endregion

#region 用户中心
[Serializable]
public class InfoUser : InfoBase
{
    public Datauser data;
}

[Serializable]
public class Datauser
{
    public string user_id;
    public string invite_code;
    public int forage;
    public int current_coin;
    public string qq_account;
    public string wx_account;
    public int is_visible;
    public int grade;
    public float user_money;
    public string user_nickname;
    //头像
    public string head_img;
    //用户等级
    public int user_level;
    public string lastid;
    public float amount;
    public int is_show_channel;
    public bool is_show_wallet;
    public bool is_bind_mobile;
    public bool is_bind_lastid;
    public InviteInfo invite_info;
    public TxtContent explain;
    public string mobile;
}

[Serializable]
public class InviteInfo
{
    public string user_nickname;
    public string invite_code;
    public string head_img;
    public string qq_account;
    public string wx_account;
    public int is_visible;
}
#endregion

#region 个人中心

[Serializable]
public class InfoBindUser : InfoBase
{
    public DataBindUser data;
}

[Serializable]
public class DataBindUser
{
    public InviteInfo invite_info;
}

#endregion

#region 等级系统

//列表数据
[Serializable]
public class InfoLevel : InfoBase
{
    public DataLevelList data;
}

/// <summary>
/// Derives from InfoBase itself, so besides list it also carries code, msg, time, user and a
/// success flag.
/// </summary>
[Serializable]
public class DataLevelList : InfoBase
{
    public List<ItemLevel> list;
}

[Serializable]
public class ItemLevel : ItemBase
{
    public int level;
    public string reward_type;
    public int number;
    public int status;
}

[Serializable]
public class InfoUpLevel : InfoBase
{
    public DataUpLevel data;
}

[Serializable]
public class DataUpLevel
{
    public int user_id;
    public long diamond;
    public int coin;
    public int offline_speed;
    public int add_coin;
    public ObjStreet street;
}

[Serializable]
public class ObjStreet
{
    public int user_id;
    public int prosperity;
    public int up_fee;
}
#endregion

#region H5任务
[Serializable]
public class InfoH5Task : InfoBase
{
    public DataH5Task data;
}

[Serializable]
public class DataH5Task
{
    public string url;
}
#endregion

#region 签到领取现金
[Serializable]
public class InfoSignIn : InfoBase
{
    public DataSignIn data;
}

[Serializable]
public class DataSignIn
{
    public int days;
    public int need_count;
    public int ads_count;
    public string rule_str;
    public string desc_str;
    public List<ItemSignIn> list;
}

[Serializable]
public class ItemSignIn : ItemBase
{
    public int id;
    public int days;
    public string money;
    public int status;
}
#endregion

#region 进贡

/// <summary>
/// Paged tribute reply. AddMsg merges the entries of later pages into data.list_friends.
/// </summary>
[Serializable]
public class InfoTributeIndex : InfoBase
{
    /// <summary>
    /// Starts with an empty list_friends, so AddMsg works before any reply has been assigned.
    /// </summary>
    public DataTributeIndex data = new DataTributeIndex();

    public void AddMsg(List<ItemTributeFiend> list)
    {
        // Inserts before the last existing entry, not after it, so the old last item stays at the
        // end. An empty list takes the new items at index 0.
        this.data.list_friends.InsertRange(Math.Max(0, this.data.list_friends.Count - 1), list);
    }
}

[Serializable]
public class DataTributeIndex
{
    public long my_coin;
    //当前用户等级,当前仓库
    public int user_level = -1;
    public long current_capacity;
    //等级新仓库容量
    public int upgrade_level;
    public long upgrade_capacity;
    public long upgrade_cost;
    public int total_page;

    public List<ItemTributeFiend> list_friends = new List<ItemTributeFiend>();
}
[Serializable]
public class ItemTributeFiend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public string milk;
    public long start_time;
    public long end_time;
    public int is_tribute;
    public bool ShowMore;
    public int type;
    public int invite_level;
}

#endregion
#region 邀请界面

/// <summary>
/// Paged friend reply. AddMsg merges the entries of later pages into data.list_friends.
/// </summary>
[Serializable]
public class InfoFriendList : InfoBase
{
    /// <summary>
    /// Starts with an empty list_friends, so AddMsg works before any reply has been assigned.
    /// </summary>
    public DataFriendList data = new DataFriendList();

    public void AddMsg(List<ItemFriend> list)
    {
        // Same insertion rule as the tribute list: new items go before the last entry, and an
        // empty list takes them at index 0.
        this.data.list_friends.InsertRange(Math.Max(0, this.data.list_friends.Count - 1), list);
    }
}

[Serializable]
public class DataFriendList
{
    public int total_page;
    public List<ItemFriend> list_friends = new List<ItemFriend>();
}
[Serializable]
public class ItemFriend : ItemBase
{
    //头像
    public string head_img;
    //昵称
    public string user_nickname;
    //数值
    public string amount;

    public string invite_code;
    public int is_authentication;
    public bool ShowMore;
    public int type;
}
#endregion

#region 邀请界面--徒弟数量

[Serializable]
public class InfoFriendsCount : InfoBase
{
    public DataFriendsCount data;
}

[Serializable]
public class DataFriendsCount
{
    public string invite_level_1;
    public string invite_level_2;
}
#endregion

#region 分红界面

[Serializable]
public class InfoBonus : InfoBase
{
    public DataBonus data;
}

[Serializable]
public class DataBonus
{
    public Bonuse my_bonus;
    public float today_award;
    public DoBonus do_bonus;
    public int is_begin;
    public float get_award;
    public int is_bonus;
    public FixedBonus fixed_bonus;
    public float apply_bouns_condition;
    public float fixed_bonus_award;
}

[Serializable]
public class Bonuse
{
    public float add_money;
    public long sec;
    public int bonus_level;
    public float bonus_percent;
    public int bonus_level_next;
    public float bonus_percent_next;
    public int need_invite;
    public float progress_bar;
    public int total;
}

[Serializable]
public class DoBonus
{
    public int bonus_percent;
    public float bonus_award;
    public long bonus_start_time;
    public long bonus_end_time;
    public float bonus_total;
}

[Serializable]
public class FixedBonus
{
    public float today_receive;
    public float bonus_total;
}
#endregion

#region 分享界面

[Serializable]
public class InfoShareLink : InfoBase
{
    public DataShareLink data;
}

[Serializable]
public class DataShareLink
{
    public string share_link;
    public string share_path;
}
#endregion

#region 提现主界面

[Serializable]
public class InfoGetMyMoney : InfoBase
{
    public DataGetMyMoney data;
}
[Serializable]
public class DataGetMyMoney
{
    public string withdraw_notice;
    public int withdraw_count;
    //新增扫码认证二维码图片
    public string oauth_qr;
    //新增扫码认证url
    public string oauth_url;

    //一钻石所兑换的人民币
    public float diamonds_proportion = 1;

    /// <summary>
    /// 体验钱余额
    /// </summary>
    public float user_money;
    public int authentication;
    public TxtContent explain;
    public int is_official_accept;
    public List<ItemOption> withdraw_option;
}

[Serializable]
public class ItemOption : ItemBase
{
    /// <summary>
    /// 门票
    /// </summary>
    public float money;

    public int is_audit;
    public int id;
    public int withdraw_num;
}
#endregion

#region 提现明细

[Serializable]
public class InfoMoneyDetails : InfoBase
{
    public DataMoneyDetails data;
}

[Serializable]
public class DataMoneyDetails
{
    public List<ItemMoneyDetails> list;
    public int allpage;
}

[Serializable]
public class ItemMoneyDetails : ItemBase
{
    public int aid;
    public int user_id;
    public float before_money;
    public string change_money;
    public float after_money;
    public int change_type;
    public long create_time;
    public long update_time;
    public string remark;
    public string order_no;
}
#endregion

#region 公告历史列表

[Serializable]
public class InfoNoticeList : InfoBase
{
    public DataNoticeList data;
}

[Serializable]
public class DataNoticeList
{
    public List<ItemNotice> list;
}
#endregion
