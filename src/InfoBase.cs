using System;
using System.Collections.Generic;
using Core.Ads;
using Newtonsoft.Json;
using UnityEngine;


#region Response Base
[System.Serializable]
public class ItemNotice : ItemBase
{
    public string id;
    public string title;
    public string content;
    public int type;
    public string status;
    public string create_time;
    public int is_read;

}
#endregion
#region post

#endregion

#region resp
// GET /invite/getInviteCode
[System.Serializable]
public class InfoInviteCode : InfoBase
{
    public ItemInviteCode data;
}

[System.Serializable]
public class ItemInviteCode
{
    public InviteInfo invite_info;
}

// GET /Activity/getLuckDrawActivity
[System.Serializable]
public class InfoGetLuckDraw : InfoBase
{
    public DataHomeIndex data;
}


[System.Serializable]
public class AddNumResult : InfoBase
{
    public AddNumData data;
}
[System.Serializable]
public class AddNumData
{
    public int lottery_number;
    public int videos_number;
    public int cooling_sec;
}



// 改变通知信息的ReadStatus值
[System.Serializable]
public class ReadNotice
{
    public ReadNoticeData data;
}

[System.Serializable]
public class ReadNoticeData
{
    public int id;
    public string title;
    public string content;
    public int type;
    public int status;
    public string create_time;
    public int is_read;
}
#endregion


// GET /pet/SelectBackground

[System.Serializable]
public class InfoSelectBackground : InfoBase
{
    public DataBackground data;
}

[System.Serializable]
public class DataBackground
{
    public List<DataBg> background;
    public string qr_path;
    public string head_img;
}

[System.Serializable]
public class DataBg : ItemBase
{
    public int id;
    public string thumb;
}


// GET /pet/UserAudit
[System.Serializable]
public class UserAduit : InfoBase
{
    public UserAduitData data;
}

[System.Serializable]
public class UserAduitData
{
    public float user_money;
    public float back_amount;
    public float back_fee;
}


// GET /pet/getSocialContact
[System.Serializable]
public class SocialContact : InfoBase
{
    public SocialContactData data;
}

[System.Serializable]
public class SocialContactData
{
    public string qq_account;
    public string wx_account;
    public int is_visible;
}


// GET /pet/HelpCenter
[System.Serializable]
public class HelpCenter : InfoBase
{
    public List<HelpItem> data;
}

[System.Serializable]
public class HelpItem : ItemBase
{
    public string title;
    public string body;
}








// GET /params  获得参数
[System.Serializable]
public class InfoInitParams : InfoBase
{
    /// <summary>
    /// This is initialised so that field defaults, such as screen_video_space and update_wait_time,
    /// are in place even when the response has no data.
    /// </summary>
    public Params data = new Params();
}

[System.Serializable]
public class Params
{
    public string customer_service_wx;
    public string version;
    public string _version;
    public string and_update_text;
    public string is_update_apk;
    public string app_market_download;
    public string update_text;
    public int open_activity;
    public int event_kind; //关闭快手任务


    public int is_mobile_login;
    public bool is_apple_login;


    public int operate_time;
    public List<AdsItem> ads;


    public int coin_speed;
    public int receive_coin_by_seconds;
    public int product_speed;
    public int tribute_speed;
    public int power_consume_speed;
    public int max_power;
    public int active_power;
    public int feed_add_power;
    public int forage_conversion;
    public int add_double_time;
    public int add_double_time_need_coin;
    public int today_award;
    public int certified_second;
    public int change_speed_condition;
    public int add_speed_num;
    public long milk_unit;
    public long coin_unit;
    public float video_space; // can add coin & power & bonus_add_time_every_day
    /// <summary>
    /// This default applies only when the incoming JSON leaves the field out. A value in the
    /// payload overwrites it.
    /// </summary>
    public float screen_video_space = 5; // can add coin & power
    public float power_speed_multiple = 1;
    public long receive_tribute_sec;
    public string service_img;
    public string user_id;
    public int token_is_valid;
    public string activity_img;
    public long gift_cooling_time;
    public string oauth_url;
    /// <summary>
    /// 86400 is the number of seconds in one day.
    /// </summary>
    public long update_wait_time = 86400;
    public ulong up_street_initial_fee;
    public ulong up_street_common_ratio;
    public long double_income_sec; //双倍时长

    public int add_leaflet; //宣传页可累加个数
    public int add_leaflet_sec; //宣传页累加时间
    public int leaflet_stock; //宣传页库存


    public List<BoothLevelList> booth_level;


    public string[] customertalk;
    public int is_up_tip = 300;


    public string boothtalk_space;
    public string customertalk_space;
    public int CdUpRecption = 500;
    public float add_time_num = 10;

    public float GetTimeBoothTalk()
    {
        // UnityEngine.Random.Range with float arguments returns a value between the two bounds, so
        // this uses the booth talk bounds parsed by SetTalkTime; before that call both bounds are
        // 0 and the result is always 0.
        return UnityEngine.Random.Range(minBoothTalk, maxBoothTalk);
    }

    public float GetTimeCustomerTalk()
    {
        // Same rule for customer chatter: the bounds come from customertalk_space through
        // SetTalkTime, and until then this returns 0.
        return UnityEngine.Random.Range(minCustomerTalk, maxCustomerTalk);
    }

    /// <summary>
    /// These bounds are private, so they are not filled by serialization; only SetTalkTime sets
    /// them.
    /// </summary>
    float minBoothTalk;
    float maxBoothTalk;
    float minCustomerTalk;
    float maxCustomerTalk;

    /// <summary>
    /// Must run after the JSON fills boothtalk_space and customertalk_space and before either
    /// GetTime method is used. Each string is expected as "min-max", for example "3-8" gives a
    /// range from 3 to 8 seconds.
    /// </summary>
    public void SetTalkTime()
    {
        // A null string throws here, and a string without '-' throws IndexOutOfRangeException on
        // index 1. A part that does not parse leaves its bound at 0 without any error, because
        // TryParse writes 0 on failure.
        float.TryParse(boothtalk_space.Split('-')[0], out minBoothTalk);
        float.TryParse(boothtalk_space.Split('-')[1], out maxBoothTalk);
        float.TryParse(customertalk_space.Split('-')[0], out minCustomerTalk);
        float.TryParse(customertalk_space.Split('-')[1], out maxCustomerTalk);
    }

    /// <summary>
    /// 可以重新注册登錄
    /// </summary>
    public bool is_open_authentication;
    public float time_deta_noman = 100f;
    public int start_customer_num = 50;
    public int ads_add_customer_num = 50;

    /// <summary>
    /// These are defaults only; a list in the server payload replaces them. Note that Newtonsoft
    /// may append to an existing list rather than replace it unless ObjectCreationHandling is set
    /// to Replace.
    /// </summary>
    public List<int> LisTipsLuckDraw = new List<int>() { 100, 70, 50, 20 };

    public long GetMiniFeedCost()
    {
        // Both factors are int, so the product is computed in int before it widens to long and can
        // overflow first. For example, feed_add_power 10 and forage_conversion 50 give 500.
        return feed_add_power * forage_conversion;
    }


    public ulong RateAddMan = 2;
    public ulong RateAddSpeed = 3;
    public long SecAfterGo = 1;
    public float SecAfterClickMan = 6;
    /// <summary>
    /// 攤主操作判定次數
    /// </summary>
    public int ClickBingo = 5;
    /// <summary>
    /// 强制展示必關頁面
    /// </summary>
    public int[] WeightShowMustClose = new int[] { 10, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

    public long too_coin_multiple = 10;

    public float AdsOutTime = 5;


    /// <summary>
    /// 刷新避风塘列表的秒数,取值范围20-60秒
    /// </summary>
    public long list_refresh = 60;


    /// <summary>
    /// 請求廣告token次數
    /// </summary>
    public int synchro_ads_num = 10;
}

// GET /pet/cfgBoothLv
[System.Serializable]
public class ListCfgBoothLv
{
    public int booth_type;
    public List<ItemCfgBoothLv> level;
    public string[] talk_list;
}

[System.Serializable]
public class ItemCfgBoothLv //摊位等级
{
    public int level;
    public ulong upgrade_cost_range; //升级费用
    public ulong selling_cost_range; //搬出费用
    public ulong offline_cost_range; //重新上线扣除金蘑菇
}


[System.Serializable]
public class ItemCfgBoothStar
{
    public int level; // 摆摊等级
    public int star; //摆摊星级
    public int add_reception; //可容纳接待人数
    public int add_wait; //可容纳等待人数
    public long sub_cooking_seconds; //烹饪时间
}

//用於顯示和遊戲幫助內部的內容
[System.Serializable]
public class TxtContent
{
    public string title;
    public string body;
}

[System.Serializable]
public class AdsItem : ItemBase
{
    public string val;
    public string type;
    public string pos;
    public int customer_num;
}

[System.Serializable]
public class BoothLevelList
{
    public int booth_type;//摊位类型 211 钻石摊位
    public List<LevelList> level;//摊位配置
    public List<StarList> booth_star;//摊位星级配置
    public string[] talk_list;//对话
}

[System.Serializable]
public class LevelList
{
    public int level;//一个摊位等级
    public long upgrade_cost_range;//升级的价格
}

[System.Serializable]
public class StarList
{
    public int level;//一个摊位等级
    public int star;//星数
    public int add_reception;//增加的接待人数
    public long sub_cooking_seconds;//烹饪时间
    public int wait_num;//等待人数
    public ulong coin_income_speed; //基础摊位收入
    public int type;//1补充  2劵商 
}








// POST 发送日志
[System.Serializable]
public class ErrorReport : InfoBase
{
    public ReportData data;
}

[System.Serializable]
public class ReportData
{
    public int user_id;
    public int is_spite;
}

// POST 发送日志
[System.Serializable]
public class ClickReport : InfoBase
{
    public ClickReportData data;
}

[System.Serializable]
public class ClickReportData
{
    public int user_id;
    public int is_spite;
}


// GET /pet/riskPass

[System.Serializable]
public class InfoRiskPass : InfoBase
{
    public DataRiskPass data;
}

[System.Serializable]
public class DataRiskPass
{
    public string prize;
    public int number;
    public List<ItemCard> list;
}

[System.Serializable]
public class LevelItem : ItemBase
{
    public string prize;
    public int number;
}

[System.Serializable]
public class InfoLevelPrize : InfoBase
{
    public DataGetPrize data = new DataGetPrize();
}

[System.Serializable]
public class DataGetPrize
{
    public string prize;
    public int number;
    public List<DataGetPrize> other_prize;
}

//GET /pet/useForage
[System.Serializable]
public class InfoSuperFeed : InfoBase
{
    public DataSuperFeed data;
}

[System.Serializable]
public class DataSuperFeed
{
    public long sub_forage;
    public long cost_coin;
    public long add_milk;
    public int forage;
    public long milk;
    public long current_coin;
}
#region 好友祝福
/// <summary>
/// 好友赠送
/// </summary>
[System.Serializable]
public class InfoBonusFriend : InfoBase
{
    /// <summary>
    /// This inserts before the last existing element, so the current last entry stays at the end.
    /// With 3 entries and 2 new ones, the new ones go in at index 2 and the old third entry becomes
    /// index 4. When the list is empty, index 0 is used, because Count - 1 would be -1 and throw.
    /// If data.list is null, this throws.
    /// </summary>
    public void AddMsg(List<ItemBonusFriend> list)
    {
        if (data.list.Count > 0)
        {
            // New messages are kept ahead of the existing final entry rather than being appended
            // after it.
            data.list.InsertRange(data.list.Count - 1, list);
        }
        else
        {
            data.list.InsertRange(0, list);
        }
    }
    public DataBonusFriend data = new DataBonusFriend();
}

[System.Serializable]
public class DataBonusFriend
{
    public List<int> status_total;
    public List<int> page_total;
    public int active_power;

    /// <summary>
    /// This inserts the given list into the field list at Count - 2, or at index 0 when the field
    /// list has fewer than 2 elements.
    /// </summary>
    public void AddMsg(List<ItemBonusFriend> list)
    {
        this.list.InsertRange(Math.Max(0, this.list.Count - 2), list);
    }
    public List<ItemBonusFriend> list = new List<ItemBonusFriend>();
}

[System.Serializable]
public class ItemBonusFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public long end_time;
    public int power_percent;
    public bool ShowBtnMore;
    public int type;
}
#endregion
#region luckeybox
/// <summary>
/// luckeybox
/// </summary>
[System.Serializable]
public class InfoLuckeyBox : InfoBase
{
    public DataLuckeyBox data;
}
/// <summary>
/// luckeyboxdata
/// </summary>
[System.Serializable]
public class DataLuckeyBox
{
    public ItemLuckeyBox forage;
    public ItemLuckeyBox coin;
}


[System.Serializable]
public class ItemLuckeyBox
{
    public ValueLuckeyBox num;
    public string thumb;
}

[System.Serializable]
public class ValueLuckeyBox
{
    public long min;
    public long max;
}
#endregion
#region 背景音樂，音效
//背景音樂，音效
[System.Serializable]
public class MusicConfig
{
    public int bgm;
    public int effect;
    /// <summary>
    /// Background music starts enabled (1) while effect keeps the int default of 0, so a fresh
    /// config with no saved values plays music but not effects.
    /// </summary>
    public MusicConfig()
    {
        bgm = 1;
    }
}
#endregion
#region 进贡 金斗
//进贡
[System.Serializable]
public class InfoTributeProgress : InfoBase
{
    public DataTributeProgress data;
}


[System.Serializable]
public class DataTributeProgress
{
    public long total;//总产量
    public int tribute_speed;//产量速度
    public int max_capacity;//槽容量
    public List<ItemributeProgress> progress;//进度
    public long current_capacity;//当前产量
    public long user_level;//当前等级
    public long upgrade_level;//下一个等级
    public long upgrade_capacity;//升级槽容量
    public long upgrade_cost;//升级花费
}

[System.Serializable]
public class ItemributeProgress : ItemBase
{
    public long start_time;//开始时间
    public long end_time;//结束时间
}
#endregion


#region kauila
// /pet/receiveLuckBox
[System.Serializable]
public class InfoLuckBox : InfoBase
{
    public DataLuckBox data;
}

[System.Serializable]
public class DataLuckBox
{
    public ItemResult result;
    public int gift_number;
    public long my_coin;
    public long finish_coin;
    public long receive_coin;
    public long coin_speed;
    public long forage; //干草数量
    public long pass_coin;
    public ItemDairy dairy;
    public long cool_time;//倒计时
}

[System.Serializable]
public class ItemResult
{
    public int id;
    public string name;
    public string sign;
    public int num;
    public string other;
    public int probability;
    public string thumb;
    public string task_img;
}


[System.Serializable]
public class InfoCowStore : InfoBase
{
    public List<ItemCow> data;
}

[System.Serializable]
public class ItemCow : ItemBase
{
    public string cow_img;
    public string cow_name;
    public string cow_price;
    public string cow_speed;
}

//牧场
[System.Serializable]
public class InfoLandtore : InfoBase
{
    public List<ItemLand> data;
}

[System.Serializable]
public class ItemLand : ItemBase
{
    public string land_img;
    public string land_name;
    public string land_price;
}
#endregion

#region 摆摊
[System.Serializable]
public class ItemCard : ItemBase //摆摊的道具
{
    public int prize_id;
    public string prize;
    public long number;


    public bool HasSel;

    /// <summary>
    /// 0无状态  1是胜利牌  2是失败牌
    /// </summary>
    public int state;

    /// <summary>
    /// 位置 1左   2中      3右
    /// </summary>
    public int Step;

    public UnityEngine.Vector3 Vec3 = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 Vec3Pos = UnityEngine.Vector3.zero;
    public bool CanTouch = true;//自己是否可以點
    public int index;
    public bool IsShow = true;
    public int is_open;
}
[System.Serializable]
public class InfoStand : InfoBase
{
    public List<ItemStand> data = new List<ItemStand>();
}
[System.Serializable]
public class DataStand
{

}
[System.Serializable]
public class ItemStand : ItemBase
{
    public int ID;
    public ulong Cost;
    public int Lv;
    public int NumWait;
    public int NumEat;
    public long TimeEat;
    public ulong Price;
}
#endregion

#region 商店

// /pet/getGoodsList
[System.Serializable]
public class Shop : InfoBase
{
    public List<ModeItemShop> data;
}

[System.Serializable]
public class ModeItemShop : ItemBase
{
    public int goods_id;
    public string thumb;
    public string name;
    public long price;
}

// /pet/buyGoods
[System.Serializable]
public class ShopBuy : InfoBase
{
    public ShopBuyData data;
}

[System.Serializable]
public class ShopBuyData
{
    public long current_diamond;
    public long add_coin;
}
#endregion







#region 食材補貨商店
/// <summary>
/// 食材商店
/// </summary>
[System.Serializable]
public class InfoStapleKlList : InfoBase
{
    public DataStapleKlList data;
}
/// <summary>
/// 食材商店数据
/// </summary>
[System.Serializable]
public class DataStapleKlList : ItemBase
{
    /// <summary>
    /// 补货種類列表
    /// </summary>
    public List<ItemStapleKind> type_list;
    /// <summary>
    /// 补货等级列表
    /// </summary>
    public List<ItemStapleLevel> level_list;
}
/// <summary>
/// 補貨種類
/// </summary>
[System.Serializable]
public class ItemStapleKind : ItemBase
{
    public string type;
    public string title;
}
/// <summary>
/// 补货等级列表
/// </summary>
[System.Serializable]
public class ItemStapleLevel : ItemBase
{
    /// <summary>
    /// 要選哪個等級map a=1 b=2 c=3 d=4 e=5
    /// </summary>
    public int level;
}
#endregion

#region 食材補貨商店
//食材补货商品列表接口
/// <summary>
/// 食材補貨商店数据
/// </summary>
[System.Serializable]
public class InfoShopStapleList : InfoBase
{
    public DataShopStaple data;
}
/// <summary>
///  食材補貨商店数据
/// </summary>
[System.Serializable]
public class DataShopStaple
{
    public List<ItemShopStaple> list;
}
/// <summary>
///  食材補貨商店單項元素
/// </summary>
[System.Serializable]
public class ItemShopStaple : ItemBase
{
    public string thumb;
    /// <summary>
    /// 等級
    /// </summary>
    public int staple_level;
    /// <summary>
    /// 類型
    /// </summary>
    public string staple_type;
    /// <summary>
    /// 名字
    /// </summary>
    public string staple_name;
    /// <summary>
    /// 訂單號
    /// </summary>
    public string order_sn;
    /// <summary>
    /// 售價（0.5 类型才计算价钱）
    /// </summary>
    public float seller_price;
}
#endregion

#region 財富榜单
/// <summary>
/// 財富榜单
/// </summary>
[System.Serializable]
public class InfoRank : InfoBase
{
    public DataRank data = new DataRank();
}
/// <summary>
///  財富榜单数据
/// </summary>
[System.Serializable]
public class DataRank
{
    public int type;
    /// <summary>
    /// 总页数
    /// </summary>
    public int allpage;
    /// <summary>
    /// 财富数据列表
    /// </summary>
    public List<ItemRank> list = new List<ItemRank>();
}
/// <summary>
///  財富榜单条目
/// </summary>
[System.Serializable]
public class ItemRank : ItemBase
{
    public int index;
    /// <summary>
    /// 头像地址
    /// </summary>
    public string head_img;
    /// <summary>
    /// 昵称
    /// </summary>
    public string user_nickname;
    /// <summary>
    /// 可能是金豬币、可能是钻石、可能是钱
    /// </summary>
    public float amount;
    /// <summary>
    /// 人气值
    /// </summary>
    public long prosperity;
    public int type;
}
#endregion








#region 钻石收集
[System.Serializable]
public class Diamond : InfoBase
{
    public DiamondGetData data;
}
/// <summary>
///  钻石获取页面数据
/// </summary>
[System.Serializable]
public class DiamondGetData
{
    public List<ItemDiamond> list;
    /// <summary>
    /// 是否显示观看视频按钮
    /// </summary>
    public int is_every;
    /// <summary>
    /// 当前用户的钻石数量
    /// </summary>
    public long current_diamond;
    public ItemAppData applet_data;

}
/// <summary>
/// 跳转快应用广告的信息
/// </summary>
[System.Serializable]
public class ItemAppData
{
    public string applet_id;
    public string applet_page;
}

/// <summary>
/// 获取钻石任务列表中的单项
/// </summary>
[System.Serializable]
public class ItemDiamond : ItemBase
{
    public int id;
    /// <summary>
    /// 1 分享  2看视频  3 激励视频  4每阶段奖励
    /// </summary>
    public string task_type;
    /// <summary>
    /// 每天可领取次数
    /// </summary>
    public int complete_num;
    /// <summary>
    /// 1快手  2穿山甲  3 youtube  4 facebook 
    /// </summary>
    public string ads_type;
    public string thumb;
    /// <summary>
    /// 单次领取数量
    /// </summary>
    public int reward;
    public string title;
    /// <summary>
    /// 已完成次数
    /// </summary>
    public int finish_num;
    /// <summary>
    /// 是否可以领取 0 可以  1不可以
    /// </summary>
    public int is_receive;
    /// <summary>
    /// 领取总钻石数
    /// </summary>
    public int reward_total;
    /// <summary>
    /// 广告ID
    /// </summary>
    public string ads_id;
    public string description;
}
#endregion

#region 钻石观看视频成功发送
[System.Serializable]
public class DiamondWatch : InfoBase
{
    public DiamondFlashWatch data;
}
/// <summary>
/// 钻石获取页面数据
/// </summary>
[System.Serializable]
public class DiamondFlashWatch : DataRewardVerify
{
    /// <summary>
    /// The reward verification fields come from the DataRewardVerify base class, alongside the two
    /// counters declared here.
    /// </summary>
    public int finish_num;
    public long current_diamond;
}
#endregion




#region 每日繁荣
[System.Serializable]
public class Prosperous : InfoBase
{
    public List<ItemProsperous> data;
}
[System.Serializable]
public class ItemProsperous : ItemBase
{
    /// <summary>
    /// 任务类型： 1 金,2 人气 ,3 分享，4 看视频浏览
    /// </summary>
    public string task_type;
    public int id;
    /// <summary>
    /// 总次数
    /// </summary>
    public int task_num;
    /// <summary>
    /// 奖励
    /// </summary>
    public int reward;
    /// <summary>
    /// 倒计时
    /// </summary>
    public long space_time;
    /// <summary>
    /// 1、快手 2、穿山甲 3、Charbooster 4、Facebook
    /// </summary>
    public string ads_type;
    public string thumb;
    /// <summary>
    /// 已完成次数
    /// </summary>
    public int finish_num;
    public string title;

    public long CD_Cur;
    public string ads_id;

    /// <summary>
    /// ads_id holds several ids joined by '#'. For example, "a#b" with index 1 gives "b". An index
    /// past the last part throws IndexOutOfRangeException, and a null ads_id throws
    /// NullReferenceException.
    /// </summary>
    public string GetAdsId(int index)
    {
        return ads_id.Split('#')[index];
    }
}

#endregion

#region 每日繁荣请求
[System.Serializable]
public class ProsperousWatch : InfoBase
{
    public DataProsperousWatch data;
}
/// <summary>
///  每日繁荣请求广告返回数据
/// </summary>
[System.Serializable]
public class DataProsperousWatch : DataRewardVerify
{
    /// <summary>
    /// The payload is nested one level deeper than usual, so the values are read through data.data.
    /// </summary>
    public ProsperousWatchData data;
}

[System.Serializable]
public class ProsperousWatchData
{
    public ulong prosperity;
    public ulong up_fee;
    public long add_num;
    public long add_prosperity;
}
#endregion


#region 金币换人气
[System.Serializable]
public class CoinAddProsperous : InfoBase
{
    public CoinAddProsperousData data;
}

/// <summary>
///  金币换人气数据
/// </summary>
[System.Serializable]
public class CoinAddProsperousData : InfoBase
{
    /// <summary>
    /// street carries the booth's prosperity and up_fee after coins are exchanged for popularity.
    /// </summary>
    public CoinAddProsperousStreet street;
    /// <summary>
    /// 我的金币数量
    /// </summary>
    public ulong coin;
    /// <summary>
    /// 是否为过量金币对话
    /// </summary>
    public int too_coin;
    /// <summary>
    /// 增加的人气值
    /// </summary>
    public ulong update_prosperity;
}
[System.Serializable]
public class CoinAddProsperousStreet : InfoBase
{
    /// <summary>
    /// 摊位上次升级获得的人气值
    /// </summary>
    public ulong prosperity;
    /// <summary>
    /// 摊位升级所需人气值
    /// </summary>
    public ulong up_fee;
}
#endregion








#region 寄卖场
/// <summary>
/// 寄卖场数据
/// </summary>
[System.Serializable]
public class Sell : InfoBase
{
    public DataSell data;
}
/// <summary>
///  寄卖场数据
/// </summary>
[System.Serializable]
public class DataSell
{
    /// <summary>
    /// 需要出售的物品列表
    /// </summary>
    public List<ItemSell> list;
    /// <summary>
    /// 是否已经实名 1 没有实名   2 实名
    /// </summary>
    public int authentication;
}
/// <summary>
///  寄卖场单项数据
/// </summary>
[System.Serializable]
public class ItemSell : ItemBase
{
    /// <summary>
    ///物品ID
    /// </summary>
    public int id;
    /// <summary>
    /// 标题
    /// </summary>
    public string title;
    /// <summary>
    /// 出售价格
    /// </summary>
    public float price;
    /// <summary>
    /// 是否为限购
    /// </summary>
    public int is_limit;
    /// <summary>
    /// 是否为限时购
    /// </summary>
    public int is_timelimit;
    /// <summary>
    /// 限时购开始时间
    /// </summary>
    public long start_time;
    /// <summary>
    /// 限时购结束时间
    /// </summary>
    public long end_time;
    /// <summary>
    /// 可购买的剩余时间
    /// </summary>
    public int space_time;
    /// <summary>
    /// 是否已购
    /// </summary>
    public int is_buy;
    /// <summary>
    /// 是否为新手产品
    /// </summary>
    public int is_novice;
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<ItemSellType> foods_list;
}
/// <summary>
///  物品列表单项数据
/// </summary>
[System.Serializable]
public class ItemSellType : ItemBase
{
    /// <summary>
    /// 产品id
    /// </summary>
    public int id;
    /// <summary>
    /// 产品数量
    /// </summary>
    public int num;
    /// <summary>
    /// 缩略图
    /// </summary>
    public string thumb;
    /// <summary>
    /// 新手使用图
    /// </summary>
    public string novice_thumb;
    /// <summary>
    /// 产品名称
    /// </summary>
    public string food_name;
    /// <summary>
    /// 产品库存   注:限时购使用
    /// </summary>
    public int have_num;
    /// <summary>
    /// 是否已购买   注：新手产品使用
    /// </summary>
    public int is_buy;
    /// <summary>
    /// 新手推荐描述
    /// </summary>
    public string novice_desc;
}
#endregion

#region 谁买过
/// <summary>
///  我的售卖记录
/// </summary>
[System.Serializable]
public class SellDetail : InfoBase
{
    public SellLog data;
}
[System.Serializable]
public class SellLog
{
    public List<ItemSellLog> list;
    public int allpage;
}
[System.Serializable]
public class ItemSellLog : ItemBase
{
    public float price;
    public string title;
    public long create_time;
}
#endregion






#region 实名认证
/// <summary>
/// 实名认证
/// </summary>
[System.Serializable]
public class SellResult : InfoBase
{
    public DataSellRes data;
}
/// <summary>
/// 实名认证
/// </summary>
[System.Serializable]
public class DataSellRes
{
    /// <summary>
    /// 地址
    /// </summary>
    public string oauth_url;
    /// <summary>
    /// 二维码
    /// </summary>
    public string oauth_qr;
}
#endregion

#region 员工宿舍数据
/// <summary>
///  食材仓库
/// </summary>
[System.Serializable]
public class Werehouse : InfoBase
{
    public DataWereHouse data;
}
/// <summary>
/// 食材仓库数据
/// </summary>
[System.Serializable]
public class DataWereHouse
{
    /// <summary>
    /// 当前所有物品列表
    /// </summary>
    public List<ItemWerehouse> list;
    /// <summary>
    /// 食材收集冊物品列表
    /// </summary>
    public List<ItemWerehouse> rare_list;
}
/// <summary>
/// 仓库列表数据
/// </summary>
[System.Serializable]
public class ItemWerehouse : ItemBase
{
    /// <summary>
    /// 食材ID
    /// </summary>
    public int foods_id;
    public string thumb;
    public string staple_thumb;
    public int foods_num;
    public string goods_name;
    public string staple_name;

    public string description;
}
#endregion

#region 爆米花家
/// <summary>
///  爆米花家
/// </summary>
[System.Serializable]
public class Staplehouse : InfoBase
{
    public DataStaple data;
}
/// <summary>
/// 爆米花家数据
/// </summary>
[System.Serializable]
public class DataStaple
{
    /// <summary>
    /// 主食列表
    /// </summary>
    public List<ItemStaple> list;
    /// <summary>
    /// 是否显示  01 不显示   02显示
    /// </summary>
    public int is_show;
    /// <summary>
    /// 描述文字
    /// </summary>
    public string desc;
    /// <summary>
    /// 添加秘方调用图片ID
    /// </summary>
    public string did;
}
/// <summary>
/// 当前主食情况
/// </summary>
[System.Serializable]
public class ItemStaple : ItemBase
{
    /// <summary>
    /// 主食图片地址
    /// </summary>
    public string thumb;
    /// <summary>
    /// 主食ID
    /// </summary>
    public int staple_id;
    /// <summary>
    /// 主食等级
    /// </summary>
    public int level;
    /// <summary>
    /// 主食数量
    /// </summary>
    public int staple_num;
    /// <summary>
    /// 当前爆米花出售状态   00 正常可出售   01置灰不可售
    /// </summary>
    public int seller_status;
    /// <summary>
    /// 主食名字
    /// </summary>
    public string title;
    /// <summary>
    /// 严选爆米花概率
    /// </summary>
    public int show_probability;
    /// <summary>
    /// 合成所需数量
    /// </summary>
    public int need_num;
    /// <summary>
    /// 上级主食所需数量
    /// </summary>
    public int loss_num;
    /// <summary>
    /// 上级图片地址
    /// </summary>
    public string next_thumb;
    /// <summary>
    /// 不是爆米花返回的是数组，是爆米花时返回的是Json串，代表可以选择的价格
    /// </summary>
    public List<int> price_select;
    /// <summary>
    /// 爆米花最低价
    /// </summary>
    public int seller_min_price;
    /// <summary>
    /// 爆米花价格浮动区间
    /// </summary>
    public string next_price_space;

}

#endregion

#region 主食收集冊
/// <summary>
/// 主食收集冊
/// </summary>
[System.Serializable]
public class InfoRareFood : InfoBase
{
    public List<ItemRareFood> data;
}
/// <summary>
/// 主食收集冊单项数据
/// </summary>
[System.Serializable]
public class ItemRareFood : ItemBase
{
    /// <summary>
    /// 主食名字
    /// </summary>
    public string title;
    public string thumb;
    /// <summary>
    /// 主食价格
    /// </summary>
    public string price;
    /// <summary>
    /// 主食类型
    /// </summary>
    public int id;
    /// <summary>
    /// 是否可以卖 0 不可以  1可以
    /// </summary>
    public int is_seller;
    /// <summary>
    /// 食材名单列表
    /// </summary>
    public List<ItemStapleNeed> staple_array;
    /// <summary>
    /// 是否完成 0 未完成  1已完成
    /// </summary>
    public int is_make;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
}
/// <summary>
///食材名单信息
/// </summary>
[System.Serializable]
public class ItemStapleNeed : ItemBase
{
    /// <summary>
    /// 食材ID
    /// </summary>
    public int staple_id;
    public string thumb;
    /// <summary>
    /// 级别
    /// </summary>
    public int level;
    /// <summary>
    /// 类型
    /// </summary>
    public string staple_type;
    /// <summary>
    /// 当前是否拥有
    /// </summary>
    public bool is_exist;

}
#endregion





#region 幸运大转盘
/// <summary>
/// 小转盘
/// </summary>
[System.Serializable]
public class LuckWheel : InfoBase
{
    public LuckWheelData data;
}

/// <summary>
///  小转盘数据
/// </summary>
[System.Serializable]
public class LuckWheelData : DataRewardVerify
{
    /// <summary>
    /// GetListIndexByID searches this list, so its order must match the order of the wheel's
    /// display slots.
    /// </summary>
    public List<ItemLuckWheel> list;
    /// <summary>
    /// 可抽取次数
    /// </summary>
    public int lottery_number;

    /// <summary>
    /// 每日免费次数
    /// </summary>
    public int everyday_lottery_number;
    /// <summary>
    /// 观看视频获得次数
    /// </summary>
    public int videos_number;
    /// <summary>
    /// 每日观看视频获得最大抽取次数
    /// </summary>
    public int watch_videos_lottery_number;
    public long space_time;

    /// <summary>
    /// This does a linear search for the list position of a wheel item by id. The first match wins
    /// if ids repeat, and it returns -1 when nothing matches, so callers must check for -1 before
    /// indexing. A null list throws.
    /// </summary>
    public int GetListIndexByID(int id)
    {
        for (int j = 0; j < list.Count; j++)
        {
            if (id == list[j].id)
            {
                return j;
            }
        }
        return -1;
    }
}

/// <summary>
///  小转盘物品
/// </summary>
[System.Serializable]
public class ItemLuckWheel : ItemBase
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int id;
    /// <summary>
    /// 物品名称
    /// </summary>
    public string name;
    /// <summary>
    /// 数量
    /// </summary>
    public float num;
    /// <summary>
    /// 金币类型
    /// </summary>
    public string sign;
    public string thumb;
    /// <summary>
    /// 概率
    /// </summary>
    public int probability;
}
/// <summary>
/// 小转盘转完后返回的数据
/// </summary>
[System.Serializable]
public class LuckWheelResult : InfoBase
{
    public LuckWheelResultData data;
}

/// <summary>
///  小转盘转完后返回的数据
/// </summary>
[System.Serializable]
public class LuckWheelResultData
{
    /// <summary>
    /// 领取有效时间
    /// </summary>
    public long cooling_time;
    /// <summary>
    /// 结果
    /// </summary>
    public ItemLuckWheelResult result;
    /// <summary>
    /// 人气基础
    /// </summary>
    public LuckWheelResultDataStreet street;
    /// <summary>
    /// 可用时长
    /// </summary>
    public long space_time;
    /// <summary>
    /// 增加的人气值
    /// </summary>
    public long add_prosperity;
}

/// <summary>
/// 幸运大转盘
/// </summary>
[System.Serializable]
public class LuckWheelResultDataStreet
{
    /// <summary>
    /// 升级花费
    /// </summary>
    public ulong up_fee;
}

/// <summary>
/// 幸运转盘奖品
/// </summary>
[System.Serializable]
public class ItemLuckWheelResult
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int id;
    /// <summary>
    /// 物品名称
    /// </summary>
    public string name;
    /// <summary>
    /// 奖品标识
    /// </summary>
    public string sign;
    /// <summary>
    /// 数量
    /// </summary>
    public float num;
    /// <summary>
    /// 概率
    /// </summary>
    public int probability;
    public string thumb;
    public string pic;
}

#endregion


#region 钻石转盘
/// <summary>
/// 钻石小转盘
/// </summary>
[System.Serializable]
public class InfoJewelWheel : InfoBase
{
    public DataJewelWheel data;
}
/// <summary>
/// 钻石小转盘数据
/// </summary>
[System.Serializable]
public class DataJewelWheel
{
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<ItemLuckWheel> list;
    /// <summary>
    /// 可抽取次数
    /// </summary>
    public int integral = 124;
    /// <summary>
    /// All these defaults are replaced by any values the server sends for the same fields.
    /// </summary>
    public int middle_integral = 10;
    public int middle_invited = 3;
    public int end_intergral = 20;
    public int end_invited = 6;
    public int step = 50;
}
#endregion


// GET /pet/HireBooth
#region 通用摊位界面
[System.Serializable]
public class InfoBoothHire : InfoBase
{
    public DataBoothHire data;
}

[System.Serializable]
public class DataBoothHire
{
    public DataBooth booth;
    public ulong coin;
}
#endregion






[System.Serializable]
public class InfoBoothUpgrade : InfoBase
{
    public DataBoothUpgrade data;

    /// <summary>
    /// This coin value is separate from data.coin; the two are filled independently from their own
    /// JSON keys.
    /// </summary>
    public ulong coin;
}




[System.Serializable]
public class DataBoothUpgrade
{
    public DataBooth booth;
    public ulong coin;
    public int too_coin;
}

[System.Serializable]
public class ParamBoothUpgrade
{
    public string booth_id;
    public string up;
    /// <summary>
    /// The default reception string is made of '|'-separated "key:value" pairs, and this same
    /// string is repeated in ParamBoothHire and ParamReception. If the format changes, all three
    /// copies must change together.
    /// </summary>
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6"; //接待人数
}

[System.Serializable]
public class ParamBoothHire
{
    public string booth_id;
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6"; //接待人数
}

[System.Serializable]
public class ParamReception
{
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6"; //接待人数
}

[System.Serializable]
public class InfoCfgBooth //摊位的数据
{
    /// <summary>
    /// There are six fixed booth slots, one list for each.
    /// </summary>
    public List<ItemCfgBooth> Booth01 = new List<ItemCfgBooth>();
    public List<ItemCfgBooth> Booth02 = new List<ItemCfgBooth>();
    public List<ItemCfgBooth> Booth03 = new List<ItemCfgBooth>();
    public List<ItemCfgBooth> Booth04 = new List<ItemCfgBooth>();
    public List<ItemCfgBooth> Booth05 = new List<ItemCfgBooth>();
    public List<ItemCfgBooth> Booth06 = new List<ItemCfgBooth>();
}

[System.Serializable]
public class ItemCfgBooth //摆摊的数据
{
    public int Lv;
    public ulong Cost;
    public int Reception;
    public int Wait;
    public long CD;
    public ulong Price;
    public int CurStar;
    public int LvNextStar;
    public int StarNeedLv;
}

#region 节日彩蛋
[System.Serializable]
public class SnackDraw : InfoBase
{
    public List<ItemSnackDraw> data;
    /// <summary>
    /// Call this after deserializing and before laying out the wheel: it resets every item's isShow
    /// flag and assigns each item's angle.
    /// </summary>
    public void MustInit()
    {
        if (data.Count > 0)
        {
            for (int j = 0; j < data.Count; j++)
            {
                data[j].isShow = false;
                // Slots are spread evenly around a full circle. The division is integer, so 360 /
                // 7 = 51 and slot 6 sits at 306 degrees, leaving a wider last gap when the count
                // does not divide 360. A null data list throws on Count.
                data[j].Degree = 360 / data.Count * j;
            }
        }
    }
}

[System.Serializable]
public class ItemSnackDraw : ItemBase
{
    /// <summary>
    /// 主食Id
    /// </summary>
    public int staple_id;
    /// <summary>
    /// 商品Id
    /// </summary>
    public int goods_id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    public bool isShow;
    public float Degree;
}
[System.Serializable]
public class SnackDrawResult : InfoBase
{
    public FoodData data;
}

[System.Serializable]
public class FoodData
{
    public FoodInfo food_info;
    public List<ItemProsperity> next_prosperity;
}

[System.Serializable]
public class FoodInfo
{
    /// <summary>
    /// 商品ID
    /// </summary>
    public int goods_id;
    /// <summary>
    /// 主食ID
    /// </summary>
    public int staple_id;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 是否是纸钞  0-不是，1-是
    /// </summary>
    public bool is_paper;
    /// <summary>
    /// 纸钞面值
    /// </summary>
    public string paper_money;
    /// <summary>
    /// 结果数量
    /// </summary>
    public int num = 1;
}
[System.Serializable]
public class UpdateProsperity
{
    public ulong update_prosperity;
}
#endregion

#region 节气宝箱主控
/// <summary>
/// 节气宝箱拉动列表
/// </summary>
[System.Serializable]
public class InfoDrawStaple : InfoBase
{
    public List<ItemSnackDraw> data;
    /// <summary>
    /// Call this after deserializing: it resets isShow and sets Degree for every item, in list
    /// order.
    /// </summary>
    public void MustInit()
    {
        if (data.Count > 0)
        {
            for (int j = 0; j < data.Count; j++)
            {
                data[j].isShow = false;
                // Same even spread as SnackDraw.MustInit, with integer division: 5 items give 0,
                // 72, 144, 216, 288.
                data[j].Degree = 360 / data.Count * j;
            }
        }
    }
}
/// <summary>
///   節氣盲盒元素
/// </summary>
[System.Serializable]
public class ItemDrawStaple : ItemSnackDraw
{
    /// <summary>
    /// 主食Id
    /// </summary>
    public int staple_id;
    /// <summary>
    /// 主食類型  1,2,3主食 4纸币    5 装饰
    /// </summary>
    public string staple_type;

}
#endregion

#region 钻石明细
/// <summary>
/// 钻石明细
/// </summary>
[System.Serializable]
public class DiamondDetail : InfoBase
{
    public DiamondData data;
    /// <summary>
    /// allpage sits beside data at the top level here, unlike SellLog and DataRank, where it sits
    /// inside the data object.
    /// </summary>
    public int allpage;
}
/// <summary>
///  钻石列表数据
/// </summary>
[System.Serializable]
public class DiamondData
{
    /// <summary>
    /// 钻石列表
    /// </summary>
    public List<ItemDiamondDetail> list;
}
/// <summary>
///  钻石单项数据
/// </summary>
[System.Serializable]
public class ItemDiamondDetail : ItemBase
{
    public long create_time;
    public string remark;
    /// <summary>
    /// 变动量  +12  -123
    /// </summary>
    public float change_diamond;
}
#endregion

#region 百万大奖
/// <summary>
/// 百万大奖
/// </summary>
[System.Serializable]
public class Millionaire : InfoBase
{
    public MillionaireData data;
}
[System.Serializable]
public class MillionaireData
{
    public MillionaireType award;
    /// <summary>
    /// 邀请码冷却时间
    /// </summary>
    public long cooling_sec;
}
[System.Serializable]
public class MillionaireType
{
    public string type;
    public ulong num;
}
#endregion

#region 项目通用问答
/// <summary>
/// 获取题目
/// </summary>
[System.Serializable]
public class Question : InfoBase
{
    public QuestionData data;
}
/// <summary>
///  获取题目
/// </summary>
[System.Serializable]
public class QuestionData
{
    public QuestionAward award;
    public QuestionInfo question;
    public long cooling_sec;
}
/// <summary>
/// 题目激励
/// </summary>
[System.Serializable]
public class QuestionAward
{
    /// <summary>
    /// diamond,game_coin,like
    /// </summary>
    public string type;
    public float num;
}
/// <summary>
/// 题目内容
/// </summary>
[System.Serializable]
public class QuestionInfo
{
    public int id;
    public string question;
    public List<ItemQuestionInfo> option;
}
/// <summary>
///  本地题目问答
/// </summary>
[System.Serializable]
public class QuestionLocal
{
    public QuesListData data;
}
/// <summary>
/// 本地题目
/// </summary>
[System.Serializable]
public class QuesListData
{
    public QuestionAward award;
    public List<QuestionInfo> questions;
    public long cooling_sec;
}
/// <summary>
/// 回答选项
/// </summary>
[System.Serializable]
public class ItemQuestionInfo : ItemBase
{
    public string option;
    /// <summary>
    /// 是否是正确答案，1-正确；0-错误
    /// </summary>
    public int type;
}
#endregion

#region 星外卖
/// <summary>
/// 星外卖
/// </summary>
[System.Serializable]
public class TakeOut : InfoBase
{
    public TakeOutData data;
}
[System.Serializable]
public class TakeOutData
{
    public TakeOutType award;
    public long cooling_sec;
}
[System.Serializable]
public class TakeOutType
{
    public string type;
    public float num;
}
#endregion
