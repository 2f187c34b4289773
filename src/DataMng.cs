/*
 * Holds the game's client-side state in one Unity singleton. Server responses (home index,
 * configs, shop, friends, rankings) sit in public fields, and the player's persisted progress sits
 * in the static mUserData, which DoSaveData encrypts to a JSON file only while IsToSave is set.
 * Assigning HomeIndex seeds coin, prosperity, leaflets and power from the server where the local
 * values are negative or out of range. After that, the Add* methods change the local values, mark
 * them dirty and push formatted text into the VmNewGameMain view model. Coin and diamond changes
 * animate through a coroutine or DOTween when the matching IsJump flag is set. Booth level helpers
 * read per-type tables from mGlobalParams, and the draw coroutines step a highlight around a list
 * until it stops on the server's result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CL;
using LitJson;
using QFramework;
using QFramework.Example;
using UniRx;
using DG.Tweening;

/// <summary>
/// Reached everywhere as MonoSingleton&lt;DataMng&gt;.Instance. Many fields are static, so they are
/// shared no matter which instance reads them, and the coroutines (StartRun, StartDraw,
/// StartDrawStaple) run on this MonoBehaviour.
/// </summary>
public class DataMng : MonoSingleton<DataMng>
{
    public static string UserID;
    public bool IsAndroidForPass; //是否android平台强制更新
    public static bool ShowOpenEffect; // 播放openg动画 
    public static int Channel; // 渠道
    public string TDFKBLACKBOX;
    public string CHANNEL_ID; //渠道ID
    public bool InitTongDun;  //初始化同盾;
    public int TooCoin;  //特邀红包
    public bool IsShowRedPoint; //http请求失败，红点
    public int HomeWheelIsRoll; //；1冠军转盘出现红点
    public bool IsTimeDouble; //当前双倍有效
    public static bool IsJumpCoinNumber; //跳转动画金币
    public static bool IsJumpDiamondNumber; //跳转动画钻石
    public static bool IsJumpPropNumber; //跳转动画繁荣
    /// <summary>
    /// Thresholds used by Coin2Str and StartRun to choose between the raw number, the 万 form
    /// (10000) and the 亿 form (100000000).
    /// </summary>
    private const long wan = 10000L;
    private const long yi = 100000000L;
    private ulong mFSpeed;
    /// <summary>
    /// Base diamond count. The FJewel getter adds every ListJewelUp and ListJewelBack entry of
    /// mUserData on top of it, so the shown total can differ from this field.
    /// </summary>
    public long mFJewel;
    private bool mIsSign;
    private bool mIsSignSucc;
    private ulong mProsperity;
    private long mNeedProsperity;
    private ulong mUpProsperity;
    private ulong mUpdateProsperity;
    private List<DataBooth> mListBooth;

    public LuckWheelResultData MyLuckWheelResultData;//转盘抽奖结果
    public int index;
    private LuckWheelData mLuckWheelData = new LuckWheelData();
    public InfoStand mInfoStand = new InfoStand();
    public bool IsOnLineOrExlp = true;

    /***************探险****************/
    public int mExlporeLvCur = 1; //探险等级
    public int mExlporeLvMax = 9; //探险等级最大
    public int mExlporeAdsPos = 5; //广告位置
    public int mExlporeType; //探险类型
    public float mExlporeCoin;  //进入探险的时候带着的金币
    public long mExlporeDiamond; //进入探险的时候带着的钻石
    public long mExlporeProsperity;//进入探险的时候带着的繁荣度
    public List<ItemExlpore> mListItemCard = new List<ItemExlpore>();  //闯关结算卡片
    public List<ItemExlporeExit> mListExlporeExit = new List<ItemExlporeExit>(); //退出弹窗
    /***************探险****************/

    private InfoHomeIndex mInfoHomeIndex = new InfoHomeIndex();//首页接口数据

    /****************离线卷************/
    private DataLeafletIndex mLeafletIndex = new DataLeafletIndex();
    /****************离线卷************/
    public ResConfig mResConfig = new ResConfig();
    public ItemUserInfo mUserInfo = new ItemUserInfo();

    public DataHomeIndex mDataHomeIndex = new DataHomeIndex();

    public InfoInitParams mInfoInitParams = new InfoInitParams();
    public InfoSignIn mInfoSignin = new InfoSignIn();
    //便利店
    public static Staplehouse mStaplehouse = new Staplehouse();
    public static VmItemStaple mOldItemStaple = new VmItemStaple();

    //商铺商品选择
    public static Shop mShopInfo = new Shop();

    //红包大礼包
    public ItemGift mGift = new ItemGift();
    public MusicConfig mMusicConfig = new MusicConfig();

    //繁荣度说明
    public ProsperousRule mProsperousRule = new ProsperousRule();

    private string nowVersion = "";

    //好友信息
    //好友数量
    public InfoFriendsCount mInfoFriendsCount = new InfoFriendsCount();
    //进贡排名
    public InfoFriendList mInfoFriendsListOne = new InfoFriendList();
    //邀请排名
    public InfoFriendList mInfoFriendsListTwo = new InfoFriendList();
    public static InfoUser mInfoUser = new InfoUser();

    //选择体力
    public InfoSelectBackground mInfoSelectBackground = new InfoSelectBackground();

    //公告列表
    public InfoNoticeList mInfoNoticeList = new InfoNoticeList();

    //金币日志
    public List<ItemLogCoin> mListLogMoney = new List<ItemLogCoin>();
    public List<ItemMoneyDetails> mListMoneyDetail = new List<ItemMoneyDetails>();

    public float rewardTime = 1.5f; //开启speed善款领取轮询时间
    public HelpCenter mHelpCenter = new HelpCenter();
    public InfoUser MyInfoUser = new InfoUser();

    public string mOaid = "";
    public string mDeviceID = "";
    public string MoneyTaskToken = "";

    //排行榜
    public InfoRank mInfoRank = new InfoRank();

    /// <summary>
    /// The locally persisted player record. ReadData replaces it from the encrypted file, and
    /// SetUserId replaces it with a fresh DataMine when a different account id arrives.
    /// </summary>
    public static DataMine mUserData = new DataMine();
    /// <summary>
    /// Dirty flag. SaveData only sets it and DoSaveData writes once and clears it, so many SaveData
    /// calls between two DoSaveData calls produce a single file write.
    /// </summary>
    public static bool IsToSave = false;

    /***********************设置全局DataMng参数的 start************************/
    public static InfoInitParams mGlobalParams = new InfoInitParams();
    public static InfoCfgBooth mCfgBooth = new InfoCfgBooth();

    /// <summary>
    /// While true, SetNPC(ItemNPC) returns at once and schedules no new street role.
    /// </summary>
    public static bool HasNPC = false;

    public float OilPerIn100 = 1f;
    public float PerTimeSpendOil = 0.01f;

    public static LuckWheel mLuckWheel = new LuckWheel();

    //影响味觉的食材列表
    public static InfoStapleKlList mShopStapleKlList = new InfoStapleKlList();

    public InfoBonusFriend mInfoBonusFriendGood = new InfoBonusFriend();
    public InfoBonusFriend mInfoBonusFriendAlmost = new InfoBonusFriend();
    public InfoBonusFriend mInfoBonusFriendBad = new InfoBonusFriend();


    //稀有食材
    public static InfoRareFood mRareFood = new InfoRareFood();
    public static string StapleStrType = "";
    // 0:秽源   1：西域   2:尝鲜
    public static int StapleStrLevel = 2;
    public InfoBucket mInfoBucket = new InfoBucket();

    //滚筒抽奖
    public SnackDraw MySnackDraw = new SnackDraw();

    //滚筒抽主食
    public SnackDraw mInfoDrawStaple = new SnackDraw();

    //滚筒抽奖之后的数据
    private SnackDrawResult mSnackDrawResult = new SnackDrawResult();

    //玩我的店首页
    public static InfoShopStapleList mShopStapleList = new InfoShopStapleList();

    //排行榜
    public static InfoRank mRankInfo = new InfoRank();
    //超值钻石
    public static Diamond mDiamond = new Diamond();
    //繁荣度
    public static Prosperous mProsperous = new Prosperous();
    //观看获得繁荣度
    public static ProsperousWatch mProsperousWatch = new ProsperousWatch();
    //出售食材
    public static Sell mSell = new Sell();

    //出售详情界面需要获取的数据
    public static SellDetail mSellDetail = new SellDetail();

    //仓库
    public static Werehouse mWerehouse = new Werehouse();

    //观看视频获取钻石次数
    public static DiamondWatch mDiamondWatch = new DiamondWatch();

    //便利店详情界面需要获取的数据
    public static DiamondDetail mDiamondDetail = new DiamondDetail();

    //大富翁
    public static Millionaire mMillionaire = new Millionaire();

    //检查版本
    public InfoCheckVersion mCheckVersion;

    public static string CurStapleKey = "";
    /// <summary>
    /// Cache keyed by the type string followed by the level number, e.g. type "X" with level 2
    /// gives key "X2". GetInfoShopStapleList reads it.
    /// </summary>
    public static Dictionary<string, InfoShopStapleList> DicInfoShopStapleList = new Dictionary<string, InfoShopStapleList>();

    //红包雨问题
    public const string QuesId = "QuesId";
    //每日签到 和 每日普通答题
    public const string StapleNotice = "StapleNotice";
    //社区交流
    public const string SocialMes = "SocialMes";

    public static Question mQuestion = new Question();
    public static Question mQuestionTemp = new Question();
    public static QuestionLocal mQuesLocal = new QuestionLocal();

    public string mVerifyCode;
    //云端外拍
    public static TakeOut mTakeOut = new TakeOut();

    //转运仓库
    public static EMS mEMS = new EMS();

    //收取领取奖励
    public static GetForReward mGetForReward = new GetForReward();

    //好友信息
    public static FriendShip mFriendShip = new FriendShip();
    public static InfoChannelDetail mInfoChannelDetail = new InfoChannelDetail();

    //进贡排名列表
    public static FriendTributeRank mFriendTributeRank = new FriendTributeRank();

    //普通排名列表
    public static FriendMyInvite mFriendMyInvite1 = new FriendMyInvite();
    public static FriendMyInvite mFriendMyInvite2 = new FriendMyInvite();

    //搜索人脉列表
    public static FriendMyInvite mFriendMyInvite3 = new FriendMyInvite();

    //邀请搜索
    public static FriendMyInvite mFriendSearch = new FriendMyInvite();

    //上贡全部纪录
    public static FriendTributeLog mFriendTributeLog = new FriendTributeLog();

    //等级列表
    public static InfoLevel mLevelList = new InfoLevel();

    //兑换信息
    public static CoinAddProsperous mCoinAddProsperous = new CoinAddProsperous();

    /*****************多推奖励******************/
    public const string AppleUserIdKey = "AppleUserId";

    public const string AppleIdfaKey = "AppleIdfa";
    //兑换
    public long CostAddProsperity;
    public long RateAddCoin;
    public static InfoGetMyMoney mInfoGetMoney = new InfoGetMyMoney(); // 提现详情数据

    /*****************填写邀请码请求头******************/
    public static MyInviteCode mMyInviteCode = new MyInviteCode();

    /*****************善款取出******************/
    public static TributeReceive mTributeReceive = new TributeReceive();

    /*****************弹框获取每日金币******************/
    public static Bubble mBubble = new Bubble();
    public static HomeGetCoin mHomeGetCoin = new HomeGetCoin();

    // 探险1
    public static ExlporeNum mExlporeNum = new ExlporeNum();
    public static ExlporeFreeEnter mExlporeFreeEnter = new ExlporeFreeEnter();
    public static ExlporeGetArard mExlporeGetArard = new ExlporeGetArard();

    //等级奖励
    public static InfoFriTributeLog mInfoFriTributeLog = new InfoFriTributeLog();

    public bool is_novice = false; //是否为新手
    /// <summary>
    /// These flags are overwritten from each home response in the HomeIndex setter and again from
    /// each reward verification in CheckForAds.
    /// </summary>
    public int is_spite = 0;
    public bool is_device_spite = false;
    public bool check_device_alia = false;
    public bool check_device_td = false;
    //get 赶客需要的数据
    public static ItemStreetRole NPC = new ItemStreetRole();

    public static Shop DataShop = new Shop();

    /// <summary>
    /// Set by AddProsperity(0) to the next multiple of 100 strictly above the current prosperity,
    /// e.g. 250 gives 300 and 300 gives 400.
    /// </summary>
    public long LineProsperity;

    public static LuckWheel DataLuckWheel = new LuckWheel();

    public static ItemLuckWheel LuckWheelDrawResult;
    public static bool IsBuilding;

    public InfoTributeIndex mTributeIndex = new InfoTributeIndex();
    public InfoTributeIndex mInfoTributeIndexOne = new InfoTributeIndex();
    public InfoTributeIndex mInfoTributeIndexTwo = new InfoTributeIndex();

    //稀有食材列表
    public static InfoJewelDraw mInfoJewelDraw = new InfoJewelDraw();

    /*****************观看视频次数******************/
    public int watch_num_ads;

    public bool IsPlayPublicity;

    public bool IsPlayGetCoin;

    public bool PlayDouble;
    /***********************设置全局DataMng参数的 end ************************/

    private DataMng()
    {

    }

    /// <summary>
    /// Persists mUserInfo through CL.DataBase, a separate store from the encrypted mUserData file.
    /// </summary>
    public void SaveUser()
    {
        CL.DataBase.Save<ItemUserInfo>(mUserInfo);
    }

    public static void ReadData()
    {
        // The file name is the DataMine type name, and DoSaveData writes under the same name, so
        // the two must stay in step.
        string str = IOHelper.ReadJsonPersistent(mUserData.GetType().ToString());
        // Decrypts with the same fixed key string that DoSaveData encrypts with. Changing either
        // one alone leaves earlier saves unreadable.
        str = IOHelper.RijndaelDecrypt(str, "YOUR_16_BYTE_KEY");
        // A null result is treated as "no saved record": the default mUserData is written out at
        // once instead of waiting for a later DoSaveData.
        if (str == null)
        {
            // DoSaveData writes only when IsToSave is set, so it is forced here to make the
            // immediate write happen.
            IsToSave = true;
            DoSaveData();
        }
        else
        {
            mUserData = JsonUtility.FromJson<DataMine>(str);
        }
    }

    /// <summary>
    /// Only marks the record dirty; nothing reaches disk until DoSaveData runs.
    /// </summary>
    public static void SaveData()
    {
        IsToSave = true;
    }

    public static void DoSaveData()
    {
        if (IsToSave)
        {
            // The flag is cleared before writing, so a SaveData call made after this point marks
            // the record dirty again for the next DoSaveData.
            IsToSave = false;
            IOHelper.SaveJsonPersistent(IOHelper.RijndaelEncrypt(JsonUtility.ToJson(mUserData), "YOUR_16_BYTE_KEY"), mUserData.GetType().ToString());
        }
    }


    public DataLeafletIndex LeafletIndex
    {
        get
        {
            return mLeafletIndex;
        }

        set
        {
            mLeafletIndex = value;
        }
    }

    /// <summary>
    /// Acts only when the id differs from the stored one. In that case it drops all local progress,
    /// clears the booth list in mUserInfo, stores that user info and marks the new record dirty.
    /// The same id does nothing, so progress survives a repeat login of the same account.
    /// </summary>
    public static void SetUserId(int id)
    {
        if (mUserData.UserID != id) //新账号
        {
            mUserData = new DataMine();
            mUserData.UserID = id;
            MonoSingleton<DataMng>.Instance.mUserInfo.boothList = null;
            CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
            DataMng.SaveData();
            // The device-token request is delayed by 2000 ms through TimeUtil rather than run
            // inline.
            MonoSingleton<TimeUtil>.Instance.AddSchedule(() => { MonoSingleton<BridgeAndroid>.Instance.AliGetDiviceToken(); }, 2000); // 延时2秒等程序显示需用到ID
        }
    }

    /// <summary>
    /// 离线卷的倒计时
    /// </summary>
    public void DelTimerLeaflet()
    {
        // Refills only while below stock. AddLeaflet(0) converts the elapsed cooldown periods into
        // leaflets and refreshes the countdown text.
        if (mUserData.Leaflet < LeafletIndex.leaflet_stock)
        {
            AddLeaflet(0, false);
        }
    }

    /// <summary>
    /// 苏打水倒计时
    /// </summary>
    public void DelTimerUserPower()
    {
        // Without home power data, AddUserPower would read a missing max, so the tick is skipped.
        if (DataItemUserPower.IsNull())
        {
            return;
        }

        // A negative time moves TimeEndOnAddSpeed earlier. With add_power_need_sec of 5, each tick
        // brings the end 5 seconds closer on top of the real time that has passed.
        AddUserPower(-DataItemUserPower.add_power_need_sec);
    }

    public DataHomeIndex DataHomeIndex
    {
        get
        {
            return mDataHomeIndex;
        }

        set
        {
            mDataHomeIndex = value;
        }
    }

    /// <summary>
    /// Alias for mDataHomeIndex.userpower. The HomeIndex setter fills it from the home response
    /// before calling AddUserPower(0), which divides by its max.
    /// </summary>
    public ItemUserPower DataItemUserPower
    {
        get
        {
            return mDataHomeIndex.userpower;
        }
        set
        {
            mDataHomeIndex.userpower = value;
        }
    }

    public string mNowVersion
    {
        get
        {
            // Queried from BridgeAndroid lazily on first read. An empty answer is not cached, so
            // the next read queries again.
            if (string.IsNullOrEmpty(nowVersion))
            {
                nowVersion = MonoSingleton<BridgeAndroid>.Instance.GetNowVersion();
            }

            return nowVersion;
        }

        set
        {
            nowVersion = value;
        }
    }

    public void InitUser()
    {
    }

    /// <summary>
    /// 存储key val
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetLocalVal(string key, string value)
    {
        // Values are stored as strings in PlayerPrefs. GetLocalVal parses them back to long and
        // GetLocalStr returns them as is.
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 获取缓存数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public long GetLocalVal(string key)
    {
        // Returns 0 when the key is absent, and also when the stored text is not a valid long,
        // because TryParse sets the out value to 0 on failure.
        long data = 0;
        if (PlayerPrefs.HasKey(key))
        {
            string value = PlayerPrefs.GetString(key);
            long.TryParse(value, out data);
        }
        return data;
    }

    /// <summary>
    /// 存储key val
    /// </summary>
    /// <param name="key"></param>
    /// <param name="str"></param>
    public void SetLocalStr(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
    }

    /// <summary>
    /// 获取缓存数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetLocalStr(string key)
    {
        // Missing keys give an empty string, never null.
        string data = "";
        if (PlayerPrefs.HasKey(key))
        {
            data = PlayerPrefs.GetString(key);
        }

        return data;
    }

    /// <summary>
    /// Power is kept as an end timestamp instead of a counter. Refill state is the seconds left
    /// until TimeEndOnAddSpeed, and the bar shows (max - left) / max. Example: max 3600 with the
    /// end 600 seconds away gives 3000/3600, about 0.83. The record is marked dirty on every call,
    /// even with time 0.
    /// </summary>
    public void AddUserPower(float time)
    {
        if (time != 0)
        {
            // The cast to long truncates fractional seconds before they are added to the end time.
            mUserData.TimeEndOnAddSpeed = mUserData.TimeEndOnAddSpeed + (long)time;
        }

        long val = CLMath.GetUnixTime();
        float tmp = 0;
        float left = mUserData.TimeEndOnAddSpeed - val;
        // When the end time has passed, power is full and the end is pulled up to now. A later
        // positive add then counts from the present instead of from a stale past time.
        if (left <= 0)
        {
            tmp = mDataHomeIndex.userpower.max;
            mUserData.TimeEndOnAddSpeed = val;
        }
        else
        {
            tmp = mDataHomeIndex.userpower.max - left;
        }
        SaveData();
        VmCenter.GetVm<VmNewGameMain>().AddSpeedPerIn100.Value = tmp / mDataHomeIndex.userpower.max;
    }

    public InfoHomeIndex HomeIndex
    {
        get
        {
            return mInfoHomeIndex;
        }
        set
        {
            // The field is assigned first because the calls below (AddCoin via CheckTips,
            // AddProsperity, IsGreenHand) read their data back through HomeIndex.
            mInfoHomeIndex = value;
            FHeadIcon = value.data.possession.head_img;
            FSpeed = value.data.possession.offline_speed;
            // Re-assigning the stored end time reruns the TimeDouble setter. If the double period
            // is still running, that re-subscribes HandleDoubleTime, and it always sets
            // PlayDouble.
            TimeDouble = mUserData.TimeEndCoinMultiple;
            // A local coin count that is not negative wins over the server value. Only a negative
            // count is seeded from possession.coin.
            if (mUserData.Coin < 0)
            {
                mUserData.Coin = (long)value.data.possession.coin;
            }
            AddCoin(0);
            FJewel = value.data.possession.diamond;
            // Must come before AddProsperity, which computes progress by dividing by
            // FNeedProsperity.
            FNeedProsperity = mInfoHomeIndex.data.street.need_prosperity;
            if (mUserData.Prosperity < 0)
            {
                mUserData.Prosperity = mInfoHomeIndex.data.street.prosperity;
            }

            AddProsperity(0);
            // LeafletIndex has to be in place before the stock clamp below and before
            // AddLeaflet(0), which read leaflet_stock and cooling_sec.
            LeafletIndex = mInfoHomeIndex.data.leaflet;

            // Leaflets outside 0..leaflet_stock are reset to a full stock.
            if (mUserData.Leaflet < 0 || mUserData.Leaflet > LeafletIndex.leaflet_stock)
            {
                mUserData.Leaflet = this.LeafletIndex.leaflet_stock;
            }

            // FIsSign holds the inverse of is_user_signin, while FIsSignSucc holds the value
            // itself.
            FIsSign = !mInfoHomeIndex.data.user_data.is_user_signin; //1：签到；2：未签到
            FIsSignSucc = mInfoHomeIndex.data.user_data.is_user_signin; //1：签到；2：未签到
            AddLeaflet(0);
            //苏打水数据
            DataItemUserPower = mInfoHomeIndex.data.userpower;
            AddUserPower(0);
            TooCoin = mInfoHomeIndex.data.too_coin; //特邀红包
            HomeWheelIsRoll = mInfoHomeIndex.data.other_data.is_turntable; //1冠军转盘出现红点

            // 每日极限处理数据
            if (mUserData.TimeFlagDay < CLMath.GetUnixData())
            {
                mUserData.TimeFlagDay = CLMath.GetUnixData();
                mUserData.NumGetCoin = mInfoHomeIndex.data.coin_data.coin_task_num;
                mUserData.NumCoinMultiple = mInfoHomeIndex.data.double_data.double_task_num;
                mUserData.NumLotteryTurntable = mInfoHomeIndex.data.lottery.lottery_number;
                mUserData.NumLotteryAdd = mInfoHomeIndex.data.lottery.videos_number;
                // Per-role NPC limits are copied by position in role_list, and NumAdd is zeroed at
                // the same positions.
                for (int i = 0; i < mInfoHomeIndex.data.npc_npc.role_list.Count; i++)
                {
                    mUserData.NumNpc[i] = mInfoHomeIndex.data.npc_npc.role_list[i].reduce_num;
                    mUserData.NumAdd[i] = 0;
                }
            }

            int ads_play = value.data.ads_play.func_ads;
            // When func_ads is 1, the first rotation entry becomes the reward ad type.
            if (ads_play == 1)
            {
                Singleton<AdsMgr>.Instance.AdsTypeReward = value.data.ads_play.rotation[0];
            }

            // A negative customer count means it was never set, so it starts from the global
            // start_customer_num.
            if (mUserData.CountAi < 0)
            {
                mUserData.CountAi = mGlobalParams.data.start_customer_num;
                SaveData();
            }

            MonoSingleton<DataMng>.Instance.is_spite = value.data.user_data.is_spite;
            MonoSingleton<DataMng>.Instance.is_device_spite = value.data.user_data.is_device_spite;
            MonoSingleton<DataMng>.Instance.check_device_alia = value.data.user_data.check_device_alia;
            MonoSingleton<DataMng>.Instance.check_device_td = value.data.user_data.check_device_td;
        }
    }

    /// <summary>
    /// Runs once per second through MyTimer.DelPerSec while a double period is active. When the end
    /// time passes, it shows 00:00 and removes itself from the event so the ticks stop.
    /// </summary>
    public void HandleDoubleTime()
    {
        if (TimeDouble > CLMath.GetUnixTime())
        {
            IsTimeDouble = true;
            VmCenter.GetVm<VmNewGameMain>().TxtDoubleTime.Value = CLMath.GetSpanTimeByEnd2(TimeDouble);
        }
        else
        {
            IsTimeDouble = false;
            VmCenter.GetVm<VmNewGameMain>().TxtDoubleTime.Value = "00:00";
            MonoSingleton<MyTimer>.Instance.DelPerSec -= HandleDoubleTime;
        }
    }

    public long TimeDouble
    {
        get
        {
            return mUserData.TimeEndCoinMultiple;
        }

        set
        {
            // Stored in mUserData so the double period survives a restart, though only once a
            // SaveData and DoSaveData follow.
            mUserData.TimeEndCoinMultiple = value;
            MonoSingleton<DataMng>.Instance.PlayDouble = true;
            if (value > CLMath.GetUnixTime())
            {
                IsTimeDouble = true;
                // Unsubscribing before subscribing keeps exactly one HandleDoubleTime handler
                // however often the end time is set.
                MonoSingleton<MyTimer>.Instance.DelPerSec -= HandleDoubleTime;
                MonoSingleton<MyTimer>.Instance.DelPerSec += HandleDoubleTime;
            }
            else
            {
                IsTimeDouble = false;
                VmCenter.GetVm<VmNewGameMain>().TxtDoubleTime.Value = "00:00";
            }
        }
    }

    string mHeadIcon = "";
    public string FHeadIcon
    {
        get
        {
            return mHeadIcon;
        }
        set
        {
            mHeadIcon = value;
            VmCenter.GetVm<VmNewGameMain>().HeadIcon.Value = value;
        }
    }

    ulong mFCoin = 999999999u;

    public ulong FCoin
    {
        get
        {
            return mFCoin;
        }
        set
        {
            // User info is stored before any display logic, on every assignment.
            CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
            string Perc = "";
            string Lg = "";
            ulong data = value;
            // The jump flag is consumed by a single assignment, so only that one change animates.
            if (IsJumpCoinNumber)
            {
                IsJumpCoinNumber = false;
                // The ulong subtraction wraps when the new value is smaller, and the cast then
                // yields a negative long. For example, 5 - 10 becomes -5, so decreases skip the
                // count-up animation.
                long diff = (long)(value - mFCoin);
                mFCoin = value;
                if (diff > 0)
                {
                    StartCoroutine("StartRun", diff);
                }
                return;
            }

            mFCoin = value;
            Lg = data.ToString();
            Perc = Lg;
            // Formats by digit count, rounding to two decimals: 123456 has 6 digits and becomes
            // Math.Round(12.3456, 2), shown as 12.35万. Nine or more digits use the 亿 form instead.
            if (Lg.Length >= 5 && Lg.Length <= 8) // 万
            {
                Perc = Math.Round(value / 10000.00, 2).ToString();
                Perc += "万";
            }
            else if (Lg.Length >= 9) //亿
            { 
                Perc = Math.Round(value / 100000000.00, 2).ToString();
                Perc += "亿";
            }

            VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Perc;
        }
    }

    public long TimeEndDoubleSpeed
    {
        get
        {
            return mTimeEndDoubleSpeed;
        }

        set
        {
        }
    }

    /// <summary>
    /// The order is: add, refresh the hint and the exchange button, clamp at 0, mark dirty, then
    /// either animate or set the text. BtnChange is enabled when coins reach CostAddProsperity,
    /// which AddProsperity computed last.
    /// </summary>
    public void AddCoin(long coin)
    {
        mUserData.Coin += coin;
        CheckTips();
        VmCenter.GetVm<VmNewGameMain>().BtnChange.Value = mUserData.Coin >= MonoSingleton<DataMng>.Instance.CostAddProsperity;
        // Coins never stay negative. A clamp marks the record dirty even when coin is 0.
        if (mUserData.Coin < 0)
        {
            mUserData.Coin = 0;
            SaveData();
        }
        else if (coin != 0)
        {
            SaveData();
        }

        // With the jump flag set, a positive gain is animated by StartRun and the final text comes
        // from that coroutine. A zero or negative change leaves the text as it was.
        if (IsJumpCoinNumber)
        {
            IsJumpCoinNumber = false;
            if (coin > 0)
            {
                StartCoroutine("StartRun", coin);
            }
            return;
        }
        VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Coin2Str(mUserData.Coin);
    }

    public void AddCoinRate(float rate)
    {
        // Reward is the star total times RateAddCoin times rate, truncated. Example: 12 stars,
        // RateAddCoin 50 and rate 1.5 give 900 coins. CoinRate and GetCoinRate use the same
        // formula for display and lookup.
        AddCoin((long)(GetShopStars() * RateAddCoin * rate));
    }

    public string CoinRate(float rate)
    {
        return Coin2Str((long)(GetShopStars() * RateAddCoin * rate));
    }

    public long GetCoinRate(float rate)
    {
        return (long)(GetShopStars() * RateAddCoin * rate);
    }

    /// <summary>
    /// 所有店铺星级之和
    /// </summary>
    /// <returns></returns>
    public long GetShopStars()
    {
        // Starts from the account's star_ratio, then adds each booth's star_level.
        // mUserInfo.boothList must be non-null here, and SetUserId sets it to null for a new
        // account.
        int stars = MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.star_ratio;
        for (int i = 0; i < MonoSingleton<DataMng>.Instance.mUserInfo.boothList.Count; i++)
        {
            stars += MonoSingleton<DataMng>.Instance.mUserInfo.boothList[i].star_level;
        }
        return stars;
    }

    public void CheckTips()
    {
        // The hint is hidden once prosperity passes is_up_tip, or for a player who is not yet a
        // seller.
        if (mUserData.Prosperity > mGlobalParams.data.is_up_tip || IsGreenHand())
        {
            VmCenter.GetVm<VmNewGameMain>().GoHand.Value = false;
            return;
        }

        ItemProsperity item = MonoSingleton<DataMng>.Instance.HomeIndex.data.prosperity[0];
        // Sums the coin cost of every remaining step up to the next hundred as an arithmetic
        // series. Example: prosperity 250, add_speed 10, coin 100 gives costCur 600 and costMax
        // 1090 over 50 steps, so (600 + 1090) * 50 / 2 = 42250. The hint shows if the player holds
        // at least that many coins.
        long costCur = mUserData.Prosperity % 100 * item.add_speed + item.coin;
        long costMax = 99 * item.add_speed + item.coin;
        long costAll = (costCur + costMax) * (100 - mUserData.Prosperity % 100) / 2;
        VmCenter.GetVm<VmNewGameMain>().GoHand.Value = costAll <= mUserData.Coin;
    }

    /// <summary>
    /// Count-up animation from mUserData.Coin minus diff to mUserData.Coin, with one frame every
    /// 0.02 s of real time so a paused timescale does not stall it. The starting amount fixes the
    /// display unit, so the suffix does not switch mid-count.
    /// </summary>
    private IEnumerator StartRun(long diff)
    {
        SaveData();
        long start = mUserData.Coin - diff;
        long end = mUserData.Coin;
        long cur = start;
        long unit = 100;
        long minAdd = 1;
        float minEnd = 10f;
        int type = 1;
        if (start > yi)
        {
            unit = yi;
            minAdd = 1000000;
            minEnd = 15000000f;
            type = 3;
        }
        else if (start > wan)
        {
            unit = wan;
            minAdd = 100;
            minEnd = 1500f;
            type = 2;
        }

        // Small gains step by minAdd. For example, from 500 with a gain of 50, unit is 100 and
        // minAdd is 1, giving 50 frames of +1.
        if (diff < unit)
        {
            while (cur < end)
            {
                yield return new WaitForSecondsRealtime(0.02f);
                cur += minAdd;
                VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Coin2Str(cur, type);
            }
        }
        else
        {
            float step = 0;
            // Large gains are lerped in steps of 1/9 until within minEnd of the end, then finished
            // in minAdd steps. Example: from 500 with a gain of 1000, minEnd 10 makes the limit
            // 0.99, so about nine lerp frames reach roughly 1499 before the +1 steps finish.
            while (step < 1f - minEnd / diff)
            {
                step += 0.11111111f;
                cur = (long)Mathf.Lerp(start, end, step);
                VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Coin2Str(cur, type);
                yield return new WaitForSecondsRealtime(0.02f);
            }
            while (cur < end)
            {
                yield return new WaitForSecondsRealtime(0.02f);
                cur += minAdd;
                VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Coin2Str(cur, type);
            }
        }
        // The last frame uses the automatic unit instead of the fixed one.
        VmCenter.GetVm<VmNewGameMain>().TxtCoin.Value = Coin2Str(cur);
        yield return 0;
    }

    public string Coin2Str(ulong value, int type = 0)
    {
        // The ulong overload casts to long and shares the long formatting.
        return Coin2Str((long)value, type);
    }

    /// <summary>
    /// 金币显示 type 1:原值 2:万 3:亿 0:自动
    /// </summary>
    public string Coin2Str(long value, int type = 0)
    {
        // Type 0 picks the unit from the size: below 10000 raw, below 100000000 in 万, otherwise in
        // 亿.
        if (type == 0)
        {
            if (value < wan)
            {
                type = 1;
            }
            else if (value < yi)
            {
                type = 2;
            }
            else
            {
                type = 3;
            }
        }

        switch (type)
        {
            case 1:
                return value.ToString();
            case 2:
                // Two decimals by truncation, not rounding: 123456 gives 12, then 3456/1000 = 3
                // and 3456/100 % 10 = 4, shown as 12.34万.
                return value / wan + "." + value % wan / 1000 + value % wan / 100 % 10 + "万";
            case 3:
                // Same idea at the 亿 scale: 1234567890 gives 12, then 34567890 / 10^7 = 3 and
                // 34567890 / 10^6 % 10 = 4, shown as 12.34亿.
                return value / yi + "." + value % yi / 1000 / wan + value % yi / 100 / wan % 10 + "亿";
            default:
                // Any type other than 0 to 3 yields an empty string.
                return "";
        }
    }

    long mTimeEndDoubleSpeed = 1623850000;
    /// <summary>
    /// Setting the sign state also drives the sign-in flag and the sign button animation in the
    /// main view model.
    /// </summary>
    public bool FIsSign
    {
        get
        {
            return mIsSign;
        }
        set
        {
            mIsSign = value;
            VmCenter.GetVm<VmNewGameMain>().IsTodaySignin.Value = value;
            VmCenter.GetVm<VmNewGameMain>().PlayAnimBtnSign.Value = value;
        }
    }
    public bool FIsSignSucc
    {
        get
        {
            return mIsSignSucc;
        }
        set
        {
            mIsSignSucc = value;
            VmCenter.GetVm<VmNewGameMain>().IsTodaySignSucc.Value = value;
        }
    }

    public ulong FProsperity
    {
        get
        {
            return mProsperity;
        }
        set
        {
            // With the jump flag, a one-second DOTween is appended to the main panel's mPPSequence
            // and shows floored values from the old to the new prosperity. mProsperity changes
            // only when the tween completes, so reads return the old value until then.
            if (IsJumpPropNumber)
            {
                IsJumpPropNumber = false;
                UIKit.GetPanel<UiNewGameMain>().mPPSequence.Append(DOTween.To((x) =>
                {
                    double val = Math.Floor(x);
                    VmCenter.GetVm<VmNewGameMain>().TxtProsperity.Value = string.Format("{0}", val);
                }, mProsperity, value, 1f).OnComplete(() =>
                {
                    mProsperity = value;
                }));
                return;
            }

            // Without the flag, only the field changes; no text is updated here.
            mProsperity = value;
        }
    }

    public ulong FSpeed
    {
        get
        {
            return mFSpeed;
        }
        set
        {
        }
    }

    public long FJewel
    {
        get
        {
            // Total diamonds are the base plus the Jewel of every entry in both pending lists.
            long val = mFJewel;
            foreach (UpJewel up in mUserData.ListJewelUp)
            {
                val += up.Jewel;
            }
            foreach (UpJewel des in mUserData.ListJewelBack)
            {
                val += des.Jewel;
            }

            return val;
        }
        set
        {
            string Perc = "";
            string Lg = "";
            long data = value;
            if (IsJumpDiamondNumber)
            {
                // Appending to mDiamondSequence queues changes so that consecutive animations play
                // one after another. The tween starts from the full FJewel total, list entries
                // included. The flag is cleared only on completion, so assignments made meanwhile
                // queue further tweens.
                UIKit.GetPanel<UiNewGameMain>().mDiamondSequence.Append(DOTween.To((x) =>
                {
                    double val = Math.Floor(x);
                    VmCenter.GetVm<VmNewGameMain>().TxtJewel.Value = string.Format("{0}", val);
                }, FJewel, value, 1f).OnComplete(() =>
                {
                    mFJewel = value;
                    Lg = FJewel.ToString();
                    Perc = Lg;
                    if (Lg.Length >= 5 && Lg.Length <= 8) // 万
                    {
                        Perc = Math.Round(value / 10000.00, 2).ToString();
                        Perc += "万";
                    }
                    else if (Lg.Length >= 9) //亿
                    {
                        Perc = Math.Round(value / 100000000.00, 2).ToString();
                        Perc += "亿";
                    }

                    VmCenter.GetVm<VmNewGameMain>().TxtJewel.Value = Perc;
                    IsJumpDiamondNumber = false;
                }));
                return;
            }

            // Without the jump flag, the base is stored and the text uses the same 万/亿 digit-count
            // formatting as FCoin.
            mFJewel = value;
            Lg = FJewel.ToString();
            Perc = Lg;
            if (Lg.Length >= 5 && Lg.Length <= 8) // 万
            {
                Perc = Math.Round(value / 10000.00, 2).ToString();
                Perc += "万";
            }
            else if (Lg.Length >= 9) //亿
            {
                Perc = Math.Round(value / 100000000.00, 2).ToString();
                Perc += "亿";
            }
            VmCenter.GetVm<VmNewGameMain>().TxtJewel.Value = Perc;
        }
    }

    public long FNeedProsperity
    {
        get
        {
            return mNeedProsperity;
        }
        set
        {
            mNeedProsperity = value;
        }
    }

    public ulong FUpProsperity
    {
        get
        {
            return mUpProsperity;
        }
        set
        {
            mUpProsperity = value;
        }
    }

    public ulong FUpdateProsperity
    {
        get
        {
            return mUpdateProsperity;
        }
        set
        {  
            string Perc = "";
            string Lg = "";
            // Stores the value and writes it to TxtUpProsperity, which AddProsperity also writes
            // with Coin2Str, so the last writer decides the shown text.
            mUpdateProsperity = value;

            ulong data = value;
            Lg = data.ToString();
            Perc = Lg;
            if (Lg.Length >= 5 && Lg.Length <= 8) // 万
            {
                Perc = Math.Round(value / 10000.00, 2).ToString();
                Perc += "万";
            }
            else if (Lg.Length >= 9) //亿
            { 
                Perc = Math.Round(value / 100000000.00, 2).ToString();
                Perc += "亿";
            }

            VmCenter.GetVm<VmNewGameMain>().TxtUpProsperity.Value = Perc;
        }
    }

    public List<DataBooth> ListBooth
    {
        get
        {
            return mListBooth;
        }
        set
        {
            mListBooth = value;
        }
    }

    public void SetNPC(ItemNPC item)
    {
        if(HasNPC)
        {
            return;
        }
        // Candidates are roles with daily appearances left (NumNpc above 0) and spawn count under
        // max_num. A max_num of 0 means no cap.
        List<ItemStreetRole> list = new List<ItemStreetRole>();
        foreach (var v in item.role_list)
        {
            if (mUserData.NumNpc[v.role] > 0)
            {
                if (mUserData.NumAdd[v.role] < v.max_num || v.max_num == 0)
                {
                    list.Add(v);
                }
            }
        }
        int allRate = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            allRate = allRate + list[i].chance;
        }
        // Weighted pick. With chances 10 and 30, allRate is 40: a roll of 0 to 9 picks the first
        // role and 10 to 39 the second. With no candidates, Random.Range(0, 0) returns 0, nothing
        // matches and no NPC is scheduled.
        int rdIndex = UnityEngine.Random.Range(0, allRate);
        int cur = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            cur += list[i].chance;
            if (rdIndex < cur)
            {
                // The chosen role's cooling_sec is replaced by a random integer from
                // cooling_sec_min up to, but not including, cooling_sec_max.
                list[i].cooling_sec = UnityEngine.Random.Range(MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc.cooling_sec_min, MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc.cooling_sec_max);//随机进场
                Debug.LogError("juse " + list[i].role);
                SetNPC(list[i]);
                return;
            }
        }
    }

    public void SetNPC(ItemStreetRole item)
    {
        // Copies into the static NPC instead of keeping the item, so the spawn callbacks read the
        // latest assignment.
        NPC.id = item.id;
        NPC.role = item.role;
        NPC.reduce_num = item.reduce_num;
        NPC.cooling_sec = item.cooling_sec;
        NPC.waiting_sec = item.waiting_sec;
        NPC.chance = item.chance;
        switch (NPC.role)
        {
            case 0://快递员
                // The spawn fires after cooling_sec + 1 seconds, e.g. 6000 ms for cooling_sec 5.
                // The lambda reads NPC.waiting_sec when it runs, so a later SetNPC before it fires
                // changes the wait used. Roles outside 0 to 4 schedule nothing.
                MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SpawnKuaiDi.Ins.GetOne(NPC.waiting_sec);
                }, 1000 * NPC.cooling_sec + 1000);
                break;
            case 1://外卖员
                MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SpawnWaiMai.Ins.GetOneWaiMai(NPC.waiting_sec);
                }, 1000 * NPC.cooling_sec + 1000);
                break;
            case 2://土豪
                MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SpawnTuHao.Ins.GetOne(NPC.waiting_sec);
                }, 1000 * NPC.cooling_sec + 1000);
                break;
            case 3://学者
                MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SpawnXueZhe.Ins.GetOne(NPC.waiting_sec);
                }, 1000 * NPC.cooling_sec + 1000);
                break;
            case 4://探险
                MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SpawnTanXian.Ins.GetOne(NPC.waiting_sec);
                }, 1000 * NPC.cooling_sec + 1000);
                break;
            default:
                break;
        }
    }

    public void GetNextLvDataBooth(ref DataBooth data)
    {
        // Works on the level table for the booth's type. The star pass runs first and uses the
        // level before this method raises it.
        BoothLevelList boothStarLvList = mGlobalParams.data.booth_level[data.type];
        // Scans booth_star from the top for the entry whose level equals the booth level. The
        // next_* preview fields come from the following entry, or repeat this entry at the last
        // one.
        for (int index = boothStarLvList.booth_star.Count - 1; index >= 0; --index)
        {
            if (data.level == boothStarLvList.booth_star[index].level)//满足条件
            {
                if (index == boothStarLvList.booth_star.Count - 1)//最大等级，没有下一级
                {
                    data.next_star_level = boothStarLvList.booth_star[index].level;
                    data.next_cooking_seconds = boothStarLvList.booth_star[index].sub_cooking_seconds;
                    data.next_reception = boothStarLvList.booth_star[index].add_reception;
                    data.next_selling_price = boothStarLvList.booth_star[index].coin_income_speed;
                }
                else
                {
                    data.next_star_level = boothStarLvList.booth_star[index + 1].level;
                    data.next_cooking_seconds = boothStarLvList.booth_star[index + 1].sub_cooking_seconds;
                    data.next_reception = boothStarLvList.booth_star[index + 1].add_reception;
                    data.next_selling_price = boothStarLvList.booth_star[index + 1].coin_income_speed;
                }

                // Bonuses apply only when the entry's star exceeds the booth's current star_level.
                // Repeat calls at the same level therefore do not stack the same bonus.
                if (boothStarLvList.booth_star[index].star - data.star_level <= 0)//当前已是最新加成
                {
                    break;
                }
                data.star_level = boothStarLvList.booth_star[index].star;
                // Star bonuses add to price, reception and wait count, and subtract from cooking
                // time.
                data.selling_price = data.selling_price + boothStarLvList.booth_star[index].coin_income_speed;
                data.reception = data.reception + boothStarLvList.booth_star[index].add_reception;
                data.cooking_seconds = data.cooking_seconds - boothStarLvList.booth_star[index].sub_cooking_seconds;
                data.wait_num = data.wait_num + boothStarLvList.booth_star[index].wait_num;
                break;
            }
        }
        for (int index = 0; index < boothStarLvList.level.Count; ++index)
        {
            // At the last level threshold, a toast is shown and nothing further changes.
            if (data.level == boothStarLvList.level[boothStarLvList.level.Count - 1].level)
            {
                Singleton<UiCenter>.Instance.ShowToast("当前店铺已到达最大等级");
                return;
            }
            // Finds the first threshold above the current level, raises the level by one and adds
            // that bracket's cost to level_fee. Example: thresholds 10 and 20 with level 12 give
            // level 13 and the cost of the second bracket.
            if (data.level < boothStarLvList.level[index].level)
            {
                data.level++;
                data.level_fee = data.level_fee + boothStarLvList.level[index].upgrade_cost_range;
                MonoSingleton<ShopMng>.Instance.SetStrReception();
                break;
            }
        }
    }

    public void GetNextLvDataBooth2(ref DataBooth data)
    {
        // Same star pass as GetNextLvDataBooth. The level pass below never raises the level; it
        // only adds upgrade_cost_range when the current level equals a threshold entry, and stops
        // with a toast at the last threshold.
        BoothLevelList boothStarLvList = mGlobalParams.data.booth_level[data.type];
        for (int index = boothStarLvList.booth_star.Count - 1; index >= 0; --index)
        {
            if (data.level == boothStarLvList.booth_star[index].level)//满足条件
            {
                if (index == boothStarLvList.booth_star.Count - 1)//最大等级，没有下一级
                {
                    data.next_star_level = boothStarLvList.booth_star[index].level;
                    data.next_cooking_seconds = boothStarLvList.booth_star[index].sub_cooking_seconds;
                    data.next_reception = boothStarLvList.booth_star[index].add_reception;
                    data.next_selling_price = boothStarLvList.booth_star[index].coin_income_speed;
                }
                else
                {
                    data.next_star_level = boothStarLvList.booth_star[index + 1].level;
                    data.next_cooking_seconds = boothStarLvList.booth_star[index + 1].sub_cooking_seconds;
                    data.next_reception = boothStarLvList.booth_star[index + 1].add_reception;
                    data.next_selling_price = boothStarLvList.booth_star[index + 1].coin_income_speed;
                }

                if (boothStarLvList.booth_star[index].star - data.star_level <= 0)//当前已是最新加成
                {
                    break;
                }
                data.star_level = boothStarLvList.booth_star[index].star;
                data.selling_price = data.selling_price + boothStarLvList.booth_star[index].coin_income_speed;
                data.reception = data.reception + boothStarLvList.booth_star[index].add_reception;
                data.cooking_seconds = data.cooking_seconds - boothStarLvList.booth_star[index].sub_cooking_seconds;
                data.wait_num = data.wait_num + boothStarLvList.booth_star[index].wait_num;
                break;
            }
        }
        for (int index = boothStarLvList.level.Count - 1; index >= 0; --index)
        {
            if (data.level == boothStarLvList.level[boothStarLvList.level.Count - 1].level)
            {
                Singleton<UiCenter>.Instance.ShowToast("当前店铺已到达最大等级");
                return;
            }
            if (data.level == boothStarLvList.level[index].level)
            {
                data.level_fee = data.level_fee + boothStarLvList.level[index].upgrade_cost_range;
                MonoSingleton<ShopMng>.Instance.SetStrReception();
            }
        }
    }

    /// <summary>
    /// Cumulative cost up to a level over piecewise-linear brackets. With thresholds 10 (cost 5)
    /// and 20 (cost 8): level 5 gives 25, level 10 gives 50, and level 15 gives 5*10 + 8*(15-10) =
    /// 90. A level above the last threshold sums every full bracket and nothing more, so level 25
    /// gives 130.
    /// </summary>
    public long GetCoinByLevel(int level, int type)
    {
        long cost = 0;
        BoothLevelList boothStarLvList = mGlobalParams.data.booth_level[type];
        for (int index = 0; index < boothStarLvList.level.Count; ++index)
        {
            if (level < boothStarLvList.level[0].level)
            {
                cost = cost + boothStarLvList.level[0].upgrade_cost_range * level;
                break;
            }
            if (level > boothStarLvList.level[index].level)
            {
                if (index == 0)
                {
                    cost = cost + boothStarLvList.level[index].upgrade_cost_range * boothStarLvList.level[index].level;
                }
                else
                {
                    cost = cost + boothStarLvList.level[index].upgrade_cost_range * (boothStarLvList.level[index].level - boothStarLvList.level[index-1].level);
                }
            }
            else
            {
                if (level == boothStarLvList.level[0].level)
                {
                    cost = cost + boothStarLvList.level[0].upgrade_cost_range * level;
                }
                else
                {
                    cost = cost + boothStarLvList.level[index].upgrade_cost_range * (level - boothStarLvList.level[index-1].level);
                }
                break;
            }
        }
        return cost;
    }
    public int GetNextLvByLevel(int level, int type)
    {
        BoothLevelList boothStarLvList = mGlobalParams.data.booth_level[type];
        for (int index = boothStarLvList.booth_star.Count - 1; index >= 0; --index)
        {
            // Levels below the first star threshold map to the first threshold.
            if (level < boothStarLvList.booth_star[0].level)
            {
                return boothStarLvList.booth_star[0].level;
            }
            // Scans from the top for the highest star threshold at or below the level and returns
            // the next one, or itself at the end. With thresholds 5, 10 and 20: level 12 gives 20,
            // and level 20 gives 20.
            if (level >= boothStarLvList.booth_star[index].level)
            {
                if (index == boothStarLvList.booth_star.Count - 1)
                {
                    return boothStarLvList.booth_star[index].level;
                }
                else
                {
                    return boothStarLvList.booth_star[index + 1].level;
                }
            }
        }
        // Reached only when booth_star is empty, since the loop then never runs.
        return 0;
    }

    public LuckWheelData MyLuckWheelData
    {
        get
        {
            return mLuckWheelData;
        }
        set
        {
            mLuckWheelData = value;
        }
    }

    public void SaveNumManZero()
    {
    }

    public SnackDrawResult MySnackDrawResult
    {
        get { return mSnackDrawResult; }
        set
        {
            mSnackDrawResult = value;

            // Assigning a result starts the spin toward that result's position in MySnackDraw.
            StartCoroutine(StartDraw(GetFoodIndex()));
         }
    }

    /// <summary>
    /// 获取当前转动到指定项的下标
    /// </summary>
    /// <returns></returns>
    public int GetFoodIndex()
    {
        // The first entry with a matching goods_id wins. With no match, 0 is returned, which is
        // also the first entry's index.
        for (int i = 0; i < MySnackDraw.data.Count; i++)
        {
            if (MySnackDraw.data[i].goods_id == mSnackDrawResult.data.food_info.goods_id)
            {
                return i;
            }
        }

        return 0;
    }

    private IEnumerator StartDraw(int index)
    {
        float step = 0;
        // Adds ten full laps so the highlight circles before stopping. Example: 8 items and index
        // 3 give a target of 83.
        index += 10 * MySnackDraw.data.Count;
        while (index > step)
        {
            // Steps by 1 until 55, then by 0.4 to slow down. For the 83 target that is 55 fast
            // frames plus about 70 slow ones, each 0.05 s apart.
            if (step >= 55)
            {
               step += 0.4f;
            }
            else
            {
               step+=1;
            }
            // On reaching the target, the landing item is highlighted, held for 1.5 s, and the
            // result is reported to VmSnackDraw.
            if (step >= index)
            {
                for (int i = 0; i < MySnackDraw.data.Count; i++)
                {
                    // The highlighted item is (int)step modulo the item count, so 83 with 8 items
                    // lands on index 3.
                    MySnackDraw.data[i].isShow = (i == (int)step % MySnackDraw.data.Count) ? true : false;
                }
                VmCenter.GetVm<VmSnackDraw>().UpdateVm(MySnackDraw);
                yield return new WaitForSeconds(1.5f);
                VmCenter.GetVm<VmSnackDraw>().SetResultID(MonoSingleton<DataMng>.Instance.MySnackDrawResult.data.food_info);
            }
            for (int i = 0; i < MySnackDraw.data.Count; i++)
            {
                MySnackDraw.data[i].isShow = (i == (int)step % MySnackDraw.data.Count) ? true : false;
            }
            VmCenter.GetVm<VmSnackDraw>().UpdateVm(MySnackDraw);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void DrawStapleAShowResult(SnackDrawResult value)
    {
        mSnackDrawResult = value;

        int index = 0;
        // Matches by staple_id. Every match overwrites index, so the last match wins, and with no
        // match the spin lands on 0.
        for (int i = 0; i < mInfoDrawStaple.data.Count; i++)
        {
            if (mInfoDrawStaple.data[i].staple_id == mSnackDrawResult.data.food_info.staple_id)
            {
                index = i;
            }
        }

        StartCoroutine(StartDrawStaple(index));
    }

    /// <summary>
    /// Same spin as StartDraw, over mInfoDrawStaple and reporting the stored mSnackDrawResult.
    /// </summary>
    private IEnumerator StartDrawStaple(int index)
    {
        float step = 0;
        index += 10 * mInfoDrawStaple.data.Count;
        while (index > step)
        {
            if (step >= 55)
            {
                step += 0.4f;
            }
            else
            {
                step += 1;
            }
            if (step >= index)
            {
                for (int i = 0; i < mInfoDrawStaple.data.Count; i++)
                {
                    mInfoDrawStaple.data[i].isShow = (i == (int)step % mInfoDrawStaple.data.Count) ? true : false;
                }
                VmCenter.GetVm<VmSnackDraw>().UpdateVm(mInfoDrawStaple);
                yield return new WaitForSeconds(1.5f);
                VmCenter.GetVm<VmSnackDraw>().SetResultID(mSnackDrawResult.data.food_info);
            }
            for (int i = 0; i < mInfoDrawStaple.data.Count; i++)
            {
                mInfoDrawStaple.data[i].isShow = (i == (int)step % mInfoDrawStaple.data.Count) ? true : false;
            }
            VmCenter.GetVm<VmSnackDraw>().UpdateVm(mInfoDrawStaple); 
            yield return new WaitForSeconds(0.05f);
        }
    }
     
    /// <summary>
    /// num 0 means "apply elapsed time", a negative num spends leaflets, and a positive num grants
    /// them. Every path that gets past the cooldown check marks the record dirty and refreshes both
    /// views.
    /// </summary>
    public void AddLeaflet(int num, bool watch_ads = false)
    {
        VmPublicityView data = VmCenter.GetVm<VmPublicityView>();
        if (num == 0)
        {
            // A zero cooldown returns before any save or view update, which also keeps the
            // divisions below from dividing by zero.
            if(LeafletIndex.cooling_sec == 0)
            {
                return;
            }

            long val = CLMath.GetUnixTime();
            long left = val - mUserData.TimeLeafletAdd;
            // Whole cooldown periods elapsed become leaflets. Example: cooling_sec 600 and 1300 s
            // elapsed give +2, and the countdown shows 600 - 1300 % 600 = 500 s.
            long days = left / LeafletIndex.cooling_sec;
            if (days > 0)
            {
                mUserData.Leaflet = mUserData.Leaflet + days;
                mUserData.TimeLeafletAdd = val;
            }
            // Caps at leaflet_stock. This is also the only place that caps grants from positive
            // num.
            if (mUserData.Leaflet > LeafletIndex.leaflet_stock)
            {
                mUserData.Leaflet = LeafletIndex.leaflet_stock;
            }
            if (mUserData.Leaflet < LeafletIndex.leaflet_stock)
            {
                data.TxtRetime.Value = CLMath.GetSpanTime((LeafletIndex.cooling_sec - left % LeafletIndex.cooling_sec));
            }
            else
            {
                data.TxtRetime.Value = "";
            }
        }
        else if (num < 0)
        {
            // Spending exactly one from a full stock restarts the regeneration clock from now, so
            // time spent full does not count toward the next leaflet.
            if(-1 == num && mUserData.Leaflet == LeafletIndex.leaflet_stock)
            {
                mUserData.TimeLeafletAdd = CLMath.GetUnixTime();
            }
            mUserData.Leaflet += num;
        }
        else
        {
            mUserData.Leaflet += num;
        }
        SaveData();
        data.TxtFlyerNum.Value = string.Format("{0}/{1}", mUserData.Leaflet, LeafletIndex.leaflet_stock);
        // The publicity flags are true exactly when the stock is full.
        IsPlayPublicity = mUserData.Leaflet == LeafletIndex.leaflet_stock;
        VmCenter.GetVm<VmNewGameMain>().TxtPublicityNum.Value = data.TxtFlyerNum.Value;
        VmCenter.GetVm<VmNewGameMain>().PlayPubility.Value = mUserData.Leaflet == LeafletIndex.leaflet_stock;
        data.TxtAddWatchNum.Value = "补满传单";
        if (LeafletIndex.is_text)
        {
            // The remaining-watches line is shown only when is_text is set; otherwise it is blank.
            data.TxtLeftWatchNum.Value = string.Format("视频剩余次数：{0}", LeafletIndex.watchs_num);
        }
        else
        {
            data.TxtLeftWatchNum.Value = "";
        }
    }

    public void AddProsperity(long prosperity)
    {
        mUserData.Prosperity += prosperity;
        if (prosperity != 0)
        {
            SaveData();
        }

        ItemProsperity item;
        // Uses the first prosperity tier unless a second tier exists and prosperity has passed the
        // first tier's max_value.
        if (HomeIndex.data.prosperity.Count <= 1 || mUserData.Prosperity <= HomeIndex.data.prosperity[0].max_value)
        {
            item = HomeIndex.data.prosperity[0];
        }
        else
        {
            item = HomeIndex.data.prosperity[1];
        }

        // Steps above the tier minimum, capped at 100 and floored at 0. Example: with min_value 0,
        // prosperity 50 gives 50 and prosperity 250 gives 100. Below the minimum, C# keeps the
        // sign of the remainder (-30 % 100 is -30), and the floor turns it into 0.
        long step = mUserData.Prosperity - item.min_value;
        if (step >= 100)
        {
            step = 100;
        }
        else
        {
            step %= 100;
            if (step < 0)
            {
                step = 0;
            }
        }

        // Exchange cost is the tier base coin plus step times add_speed. RateAddCoin, the
        // multiplier used by AddCoinRate, comes from the same tier.
        CostAddProsperity = item.coin + step * item.add_speed;
        RateAddCoin = item.coin_coefficient;
        if (prosperity == 0)
        {
            // Only refresh calls with 0 move the line, so gains made by exchanging keep the
            // earlier line.
            LineProsperity = mUserData.Prosperity + 100 - mUserData.Prosperity % 100;
        }

        VmCenter.GetVm<VmNewGameMain>().TxtProsperity.Value = string.Format("{0}", mUserData.Prosperity);
        VmCenter.GetVm<VmNewGameMain>().TxtUpProsperity.Value = Coin2Str((ulong)CostAddProsperity);
        // FNeedProsperity must be non-zero, because long modulo by zero throws. Example:
        // prosperity 250 with 100 needed gives 50 / 100 = 0.5 progress.
        float progress = mUserData.Prosperity % FNeedProsperity;
        VmCenter.GetVm<VmNewGameMain>().PrgProsperity.Value = progress / FNeedProsperity;
    }

    public void LateUpdate()
    {
    }

    /// <summary>
    /// Handles one verified rewarded ad. It decrements the server-side remaining watch count,
    /// increments the local total, adopts a new ad rotation when one is sent, and runs the device
    /// checks the server asks for.
    /// </summary>
    public void CheckForAds(DataRewardVerify data)
    {
        is_spite = data.is_spite;
        HomeIndex.data.user_data.watch_num_ads--;
        mUserData.CountWatchAds++;
        if (data.ads_play.IsNotNull())
        {
            HomeIndex.data.ads_play = data.ads_play;
        }

        is_device_spite = data.is_device_spite;
        check_device_alia = data.check_device_alia;
        if (data.check_device_alia)
        {
            MonoSingleton<BridgeAndroid>.Instance.AliGetDiviceToken();
        }

        // Equality fires the "video" event once per local record, on the third watch.
        if (mUserData.CountWatchAds == 3)
        {
            MonoSingleton<BridgeAndroid>.Instance.onEventPurchase("video");
        }

        check_device_td = data.check_device_td;
        if (data.check_device_td)
        {
            MonoSingleton<BridgeAndroid>.Instance.ReqTDFKSDK();
        }

        // Reports every synchro_ads_num watches, e.g. at 5, 10 and 15 when it is 5. A value of 0
        // would throw on the modulo.
        if (mUserData.CountWatchAds % mGlobalParams.data.synchro_ads_num == 0)
        {
            Singleton<WebCenter>.Instance.Reprot();
        }
    }

    public static InfoShopStapleList GetInfoShopStapleList(string type, int level)
    {
        // Key is the type followed by the level digits, matching how DicInfoShopStapleList is
        // keyed. Returns null when absent.
        string key = type + level;
        if(DicInfoShopStapleList.ContainsKey(key))
        {
            return DicInfoShopStapleList[key];
        }
        return null;
    }

    public bool IsGreenHand()
    {
        // True while the home data says the player is not a seller. CheckTips hides the upgrade
        // hint in that case.
        return !MonoSingleton<DataMng>.Instance.HomeIndex.data.possession.is_seller;
    }
}
