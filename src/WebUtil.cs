/*
 * Sends signed HTTP POST requests to a game API, turns the JSON replies into InfoBase objects, and
 * loads a demo banner ad. An endpoint constant is appended to host. PostText puts a random nonce,
 * a timestamp and a SHA1 signature over those and the body's form pairs into headers, adds the
 * version and user-token headers, and posts the body as plain text. RequestPost and PostSlience
 * then parse the reply, replace an empty or unparsable reply with a new result whose code is 0,
 * and run the logout action on code -201. The static user_token is shared by every request and is
 * sent whenever it is not null.
 */
using System;
using UnityEngine;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine.Networking;
using RESTClient;
using Loxodon.Framework.Asynchronous;
using QFramework;
using Tencent.GDT;

public static class ExternMethod
{
    /// <returns>form格式重构Json字符串.{"":""}</returns>
    public static string GetJsonArgs(this string formArgs)
    {
        // Each = becomes a quoted colon and each & a quoted comma, and the outer braces and quotes
        // close the result, so a=1&b=2 turns into {"a":"1","b":"2"} and every value, numbers
        // included, comes out as a JSON string.
        string jsonStr = formArgs.Replace("=", "\":\"").Replace("&", "\",\"");
        return "{\"" + jsonStr + "\"}";
    }
}

/// <summary>
/// One shared instance, reached through WebUtil.Instance, carries the request helpers; the static
/// helpers below reach PostText through that same instance.
/// </summary>
public class WebUtil : QFramework.Singleton<WebUtil>
{
    //是否使用sha1加密
    protected const bool NeedSha1 = true;

    //是否从本地请求
    public const bool FromLocal = false;

    //选择请求链接
    public static string domain = "https://api.game.example/"; //api域名
    /// <summary>
    /// Static initializers run once in order, so host keeps the domain value it saw then; assigning
    /// domain later does not change host.
    /// </summary>
    public static string host = domain+ "api/"; //api域名。
    //user token
    public static string user_token = "";

    //******参数******
    public const string MustUpdate = "systems/get_version"; //游戏强更信息

    /// <summary>
    /// Every path constant here is relative: ReqPost, Post, RequestPost, AsyncData and PostSlience
    /// send to host + kind, so index/watch_ads is appended directly after host.
    /// </summary>
    public const string IndexWatchAds = "index/watch_ads";//添加联盟广告任务

    public const string GiftBoxTips = "gift/tips";//域名确认
    
    public const string GiftGetResult = "gift/get_result";

    public const string GiftReceive = "gift/receive";

    public const string ApplyFixedBonus = "useraddons/apply_bouns";

    public const string BonusInviteFriend = "useraddons/bonus_invite";

    public const string UserAddonsBonus = "useraddons/bonus";

    public const string NoticeReaded = "systems/read_notice";

    public const string NoticeList = "systems/notice";

    //-- 农庄
    public const string HomeIndex = "index/index";

    public const string IndexFeed = "index/feed";

    public const string IndexAddDoubleProductionTime = "index/add_double_production_time";
    public const string IndexReceiverCoin = "index/receiver_coin";

    //菜市场
    public const string BucketBuy = "bucket/buy";
    public const string BucketIndex = "bucket/index";
    public const string BucketSell = "bucket/sell";

    //ads
    public const string AdsPush = "ads/push";//广告请求
    public const string AdsClick = "ads/click";//广告点击

    //排行榜
    public const string InitRankParams = "index/rank";

    //神秘人
    public const string CoinUpProsperity = "booth/add_prosperity";

    //用户操作
    public const string AppleRegister = "user/user_apple_login";
    public const string WechatRegister = "user/wechat_register";
    public const string SmsRegister = "user/user_mobile_login";
    public const string PhonePwRegister = "user/user_name_login";
    //验证验证码是否合法
    public const string GetVerifyCode = "getverifycode/get_code";
    //获取邀请码
    public const string GetBindCode = "getverifycode/get_new_code";
    //绑定
    public const string BindPhone = "user/bind_mobile";
    //我的，头像
    public const string uploadbackground = "useraddons/background";
    //我的，好友列表
    public const string MyFriendsList = "useraddons/friends";
    //我的，添加邀请码
    public const string BindInviteCode = "useraddons/binding_relationship";
    //我的，打开关于时，获取信息
    public const string UserGetInfo = "user/get_info";
    //我的，打开关于时，获取分享链接
    public const string MyShareLink = "useraddons/my_share_link";

    //现金页面
    public const string GetMyMoney = "money/get_my_money";
    public const string MoneyDetail = "money/get_money_detail";
    public const string Withdrawal = "pay/pay_user_wx_account";//兑换
    public const string ApplyForWithdrawal = "pay/pay_user_aduit";

    //我的，社群信息
    public const string SocialInformation = "user/social_contact";
    //我的，等级列表
    public const string MyLevelList = "useraddons/user_level";
    //我的，领取等级将励
    public const string MyLevelReward = "useraddons/level_reward";
    //我的，师承关系
    public const string MyMasterBind = "user/user_bind_list";
    //上户头像绑定实名认证
    public const string UserRealnameAuth = "index/check_idcard";

    //亲昵
    public const string TributeProgress = "tribute/trubute_progress"; //亲昵进度
    public const string FriendsCount = "tribute/get_friends_total";     //好友 数量
    public const string TributeFriends = "tribute/friends";     //好友 信息
    /// <summary>
    /// TributeIndex and FriendShipInit hold the same path, as do TributeFriends and
    /// FriendMyInviteRank, so each pair reaches one endpoint.
    /// </summary>
    public const string TributeIndex = "tribute/index";     //好友 首页信息
    public const string TributeUpgrade = "tribute/upgrade";     //好友 信息
    public const string TributeReceive = "tribute/receive_tribute";     //好友 收获亲昵


    //游戏-
    public const string H5TaskUrl = "index/get_url";//游戏-浏览章节任务地址
    public const string H5NovelNotify = "index/do_external_task";//游戏-浏览章节任务
    
    public const string GetSdkReward = "grassland/reward_sdk"; //广告奖励查询
    public const string YiLanNotify = "grassland/video_notice"; //易览相关推送消息
    public const string GetCoinLog = "profit/get_coinlog"; //获取戈勃明细
    public const string GetLogSpeed = "profit/get_powerlog"; //获取闪卡（体力）记录
    public const string GetLogGrass = "profit/get_foragelog"; //获取青草记录
    public const string ProfitIndex = "profit/index"; //获取收益首页数据
    public const string FinishTask = "grassland/notice_task"; //完成草原任务通知，获取青草和戈勃
    public const string GrasslandTaskList = "grassland/task_list";//获取草原任务列表
    //获取青草任务列表
    public const string ForageTaskList = "grassland/get_forage_list";
    public const string HelpMenu = "systems/help"; //获取右上角帮助菜单内容
    public const string InitParams = "index/initParams";//首次初始化相关参数
    public const string AppletTask = "useraddons/applet_task";//微信小程序任务
    public const string AppletTaskFinish = "useraddons/applet_task_finish";//微信小程序任务完成
    
    //唱你的炸酱面（小卖部）
    public const string ShopParams = "shop/index";//获取炸酱面dou 相关数据
    public const string ShopStapleKind = "staple/seller_type";//炸酱面商店类型获取
    public const string ShopStapleList = "staple/seller_list";//炸酱面商店商品数据获取
    public const string ShopStaplebuy = "staple/staple_buy";//购买炸酱面商品
    public const string ShopForCheck = "shop/check_shop";//获取店铺审核状态
    public const string ShopBuy = "shop/buy_foods";//购买角色食物
    
   
    //糖豆兑换
    public const string GetDiamondParams = "task/my_achievement";//关于糖豆 icon图标
    
    //唱你的财富（繁荣值）
    
    public const string GetProsperousParams = "prosperitytask/index"; //右上角获取繁荣值数据
    public const string GetProsperousWatchParams = "prosperitytask/watch_ads";//获取看广告领取繁荣值数据
     
    //出售
    public const string SellDetailParams = "shop/sell_list";//出售列表信息
    public const string SellOder = "shop/buy_order";//买单
    public const string SellDetailLogParams = "shop/sell_log"; //获取出售的时候的详情记录
    
    //获取仓库
    public const string WerehouseParams = "shop/my_goods"; //获取仓库相关的参数
    public const string WarehouseNew = "staple/foodslist"; //获取仓库相关的参数
    public const string RareFoodList = "staple/foods_rare";//生肖合成
    public const string RareFoodCook = "staple/make_rare";//合成稀有
    public const string DecomposeFood = "staple/break_down";//分解奇趣
    public const string ComposeStaple = "staple/staple_compose";//合成主食
    public const string StapleTrade = "staple/staple_seller";//交易炸酱面
    public const string UserStaple = "staple/user_staple";//品格炸酱面数据

    //获取小吃抽奖相关参数
    public const string LuckWheelInitParams = "lottery/index"; //转盘数据
    public const string SnackDrawParams = "shop/foods_lottery"; //抽小吃奇趣数据
    public const string SnackDrawResultParams = "shop/lottery_result"; //获取小吃抽奖结果
    //老版本,v2为抽炸酱面添加标签的新接口
    public const string SnackDrawParamsV2 = "shop/foods_lottery_v2"; //抽小吃奇趣数据
    public const string SnackDrawResultParamsV2 = "shop/lottery_result_v2"; //获取小吃抽奖结果
    public const string StapleDrawResult = "staple/staple_result"; //抽主食的结果

    //开始新手任务
    //签到
    public const string SigninIndex = "signin/index";//签到主页
    public const string SigninReq = "signin/signin_receive";//签到领取

    public const string SearchFriend = "tribute/search_firend"; //搜索邀请的好友
    public const string DiamondDetailParams = "shop/diamond_log"; //糖豆明细值
    public const string DiamondGetWatchParams = "task/watch_ads"; //糖豆看广告领取
    public const string DiamondGetParams = "task/receive"; //糖豆领取参数

    public const string MillionaireGetParams = "role/rich"; //豪横
    public const string QuestionParams = "role/scholar"; //抽疑问选项
    public const string TakeOutParams = "role/open_take_away"; //外卖
    public const string EMSParams = "role/open_courier"; //加急快递
    public const string RewardForParams = "booth/get_reward"; //奖励
    public const string MoreEMSParams = "role/get_more_courier"; //加急快递
    public const string FriendShipInit = "tribute/index"; //亲属首页初始化

    //友好值orBubble
    public const string BubbleParams = "tribute/bubble"; //亲昵转换
    
    public const string FriendShipRank = "tribute/rank"; //亲昵好友
    public const string FriendMyInviteRank = "tribute/friends";//好友请求
    public const string FriendShipLog = "tribute/log"; //亲昵详情列表
    public const string FriTributeLog = "tribute/loglist"; //好友日期记录明细
    
    //温情值
    public const string MyInviteCodeParams = "tribute/invite"; //亲昵做任务
    public const string TributeReceiveParams = "tribute/receive"; //亲昵领取奖励
    public const string AllTributeReceiveParams = "tribute/batch_receive"; //亲昵一键领取奖励

    //繁荣值播报
    public const string ProsperousRule = "index/introduce"; 

    //好友渠道
    public const string ApplyChannel = "tribute/apply_channel"; //申请友好值渠道
    public const string ChannelDetail = "tribute/channel_info"; //获取渠道详情

    //亲密详细
    public const string FriDateTribute = "tribute/user_tribute_rank"; //获取亲密日详细排行

    
    //转盘信息获取
    public const string LuckDraw = "lottery/index";//获取转盘信息，获取显示和刷新状态
    /// <summary>
    /// LuckDraw above holds lottery/index, the same path as LuckWheelInitParams; the other lottery
    /// paths differ only in their last segment.
    /// </summary>
    public const string LuckWheelResult = "lottery/get_result";//是否获取过，异步校验
    public const string LuckWheelAdd = "lottery/add_num";//添加指定游戏类型获取抽奖次数条件
    public const string LuckDrawGetReward = "lottery/receive";//获取奖励


    //探索地图
    //首页信息获取
    public const string ExploreIndex = "explore/index";//探险首页
    public const string ExploreFreeEnter = "explore/free";//探险免费进入
    public const string ExploreWatchEnter = "explore/watch";//探险插屏进入
    public const string ExploreLevel = "explore/level";//探险具体关卡详细信息
    public const string ExploreReceive = "explore/receive";//探险具体抽奖
    public const string ExploreRelieve = "explore/relieve";//解除阶级封印
    public const string ExploreReward = "explore/reward";//抽奖回来，机记
    public const string ExploreRewardOther = "explore/reward_other";//抽奖数据再抽机记

    //退出游戏
    public const string textUrl="index/index/text?sign=";
    
    //升级表
    public const string IndexRank = "index/rank";

    //登录 获取Token
    public const string IndexGetToken="index/get_token";

    //请求离线时间
    public const string OfflineUpdate="index/offline_update";

    //领取离线收益
    public const string OfflineUpdateGet = "index/offline_profit";

    //领取金币
    public const string ReviceCoinGet ="index/revice_coin";

    //领取青草
    public const string NoviceGetGrass = "index/give_forage";
    
    //跳过新手期
    public  const string SkipNovice ="index/skip_novice";

    //摊位升级
    public  const string BoothUpgrade = "booth/upgrade";

    //食肆信息
    public  const string IndexRidership = "index/ridership";

    //食客充盈
    public  const string BoothTransaction = "booth/transaction";

    //雇佣厨师
    public  const string BoothHire = "booth/hire";

    //摊位升级
    public  const string BoothUpStar = "booth/upgrade_booth";

    //加倍生产
    public  const string BoothAddDoubleSec = "booth/add_double_sec";

    //传单信息
    public  const string LeafletIndex = "leaflet/index";

    //传单派送
    public  const string LeafletSend = "leaflet/send_leaflet";

    //添加传单数
    public  const string LeafletAdd = "leaflet/add_leaflet";
    
    //手动体力回复
    public const string IndexUpdatePower = "index/update_power";
    //八小时体力奖励
    public const string IndexAddPower = "index/add_power";
    //获取npc会话数据
    public const string IndexGetNPC = "index/get_npc";
    //同城体力
    public const string IndexGetPowerWatch = "index/get_power_watch";
    //增加小二体力上限
    public const string IndexUpdateSeller = "index/update_seller";
    //发生订单
    public const string BoothUpgradeBooth = "booth/upgrade_booth";
    //获取护眼信息
    public const string IndexIsProtectEye = "index/about_eyes";
    
    // 腾讯黑匣子接口
    public const string TDYKBlackBox = "notice/tdrisk";

    //游戏登录设备检查
    public const string IndexDevice = "index/deveice_check";

    //富豪奖励领取
    public const string BoothGetRichReward = "booth/get_rich_reward";
    public const string BoothGetWaiMaiReward = "booth/get_waimai_reward";

    //观看广告成功请求腾讯广告通知接口
    public const string NoticeAdsNotify = "notice/ads_notify";

    //钻石上报话费
    public const string ReportJewel = "report/diamondsup";
    //广告的上报
    public const string ReportAdsUp = "report/adsup";
    //收获外卖上报
    public const string ReportGetWaiMai = "report/get_waimai_reward";
    //收获富豪上报
    public const string ReprotGetRich = "report/get_rich_reward";
    //探索开始上报
    public const string ReportExploreup = "report/exploreup";
    //探索结束上报
    public const string ReportExplorefinish = "report/explorefinish";
    //同步战队有效时间上报
    public const string ReportUserUp = "report/user_up";
    public const string ReportUserUpSilence = "report/user_synchro";
    public const string ReportExpressOut = "report/get_express_out";
    
    //获取抽取信息
    public const string GetInfoDrawStaple = "staple/staple_lottery";

    //买家和卖家在线时长
    public const string StapleSellerOrder = "staple/seller_order";
    public const string StapleSellerRare = "staple/seller_rare"; //卖家彩蛋数量统计

    //v1.3.1 新兑换系统
    public const string PayExchange = "pay/pay_exchange";

    public const string PreportGromoreAdvise = "notice/ads_new_notify";
    
    public const string JewelDrawInfo = "diamondlottery/index";
    public const string JewelDrawGo = "diamondlottery/get_reward";
    public const string JewelDrawGetPoint = "diamondlottery/get_point";
    
    /// <summary>
    /// Private, so code outside the class gets the object through the Singleton base's Instance
    /// rather than by calling new.
    /// </summary>
    WebUtil()
    {
    }

    /// <summary>
    /// Static shortcut that awaits WebUtil.Instance.RequestPost, so it gives the same fallback
    /// objects, toasts and -201 handling as that method.
    /// </summary>
    public static async Task<T> ReqPost<T>(string kind, string body = "") where T : InfoBase, new()
    {
        var result = await WebUtil.Instance.RequestPost<T>(kind, body);
        return result;
    }
    /// <summary>
    /// async void, so the caller cannot await it or read the reply; the only visible effects are
    /// those of RequestPost with InfoBase: the toast when success is false and the -201 handling.
    /// </summary>
    public async void Post(string kind, string body = "")
    {
       
        await RequestPost<InfoBase>(kind,body);
        
    }

    /// <summary>
    /// Chooses the result type at run time: the text from PostText goes straight to
    /// JsonUtility.FromJson with t, and the as cast gives null when t is not an InfoBase type. None
    /// of RequestPost's fallback, toast or -201 handling applies here.
    /// </summary>
    public async Task<InfoBase> AsyncData(Type t, string kind, string body = "")
    {
        string target = host + kind;
        Debug.Log(target);
        string postresult = await PostText(body, target);
        return JsonUtility.FromJson(postresult, t) as InfoBase;
    }

    //异步-异步Post
    public async Task<T> RequestPost<T>(string kind, string body = "") where T : InfoBase, new()
    {
        string target = host + kind;
        Debug.Log(target);
        string postresult= await PostText(body, target);
        // PostText yields null after a transport or HTTP error and keeps its empty initial text if
        // nothing was stored; either way the caller gets a new T whose code is 0 instead of null.
        if (postresult.IsNullOrEmpty())
        {
            var v= new T

            {
                
                code = 0,
             };
            return v;
        }

        Debug.Log(postresult);
        T tempObj = null;
        // JsonUtility.FromJson throws ArgumentException on malformed JSON; catching it turns bad
        // text into the same code-0 fallback below instead of an exception out of the await.
        try
        {
            tempObj = JsonUtility.FromJson<T>(postresult);
        }
        catch (ArgumentException)
        {
            tempObj = null;
        }
        // Covers the parse failure above as well as any null from FromJson.
        if (tempObj.IsNull())
        {
            var v=new T
            {
                code = 0,
            };
            return v;
        }
        // A server code of -201 calls BtnLogout.DelOnBtn on the VmMySetting view model; the parsed
        // object is still returned afterwards.
        if (tempObj.code==-201)
        { 
            VmCenter.GetVm<QFramework.Example.VmMySetting>().BtnLogout.DelOnBtn();
        }

        // When success is false, the server's msg is shown as a toast through UiCenter, and the
        // object is still returned so the caller can act on it.
        if (!tempObj.success)
        {
            QFramework.Singleton<UiCenter>.Instance.ShowToast( tempObj.msg);
        }
        
        return tempObj;
    }

    /// <summary>
    /// Sends one POST and returns the response body, or null after an error. The order of steps
    /// matters: the signature covers only signaturenonce, timestamp and the body's form pairs,
    /// because app-system and user-token are added after GetSignature runs. Moving the user-token
    /// Add above it would put the token into the signed string.
    /// </summary>
    private async Task<string> PostText(string body, string url)
    {
        RESTClient.RestRequest request = new RESTClient.RestRequest(url, RESTClient.Method.POST);
        
        Dictionary<string, string> postDatas = new Dictionary<string, string>();
        
        // A fresh eight-letter nonce for each request, so two requests with the same body and
        // timestamp still sign differently.
        string signatureNonce = RandomString();
        postDatas.Add("signaturenonce",signatureNonce);
        
		// The value from CLMath.GetUnixTime is sent and signed as its decimal string.
		long timestamp = CLMath.GetUnixTime();
        postDatas.Add("timestamp",timestamp.ToString());

        // GetSignature receives postDatas holding exactly these two entries, plus the body; it
        // copies them into its own dictionary, so postDatas gains no body pairs.
        postDatas.Add("signature", GetSignature(postDatas,body));
        // Set directly on the request rather than in postDatas, so the version header is sent but
        // kept out of both the signature and the sorted header list.
        request.AddHeader("app-system", "and"+QFramework.MonoSingleton<DataMng>.Instance.mNowVersion);
        
        // The token joins postDatas only after signing, so it is sent in sorted order with the
        // other headers but never hashed.
        if (user_token.IsNotNull())
        {
            postDatas.Add("user-token", user_token);
        }
        List<KeyValuePair<string, string>> keyValuePairs =
            new List<KeyValuePair<string, string>>(postDatas);  //按key重新排序    
        // string.CompareTo uses the current culture's ordering; for these keys the order is
        // signature, signaturenonce, timestamp, user-token.
        keyValuePairs.Sort(
            delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
        );
        request.AddHeadersList(keyValuePairs);
		
		
		// An empty body sends no content. A non-empty body is sent unchanged as text/plain, the
		// same string GetSignature split into key=value pairs.
		if (body.IsNotNullAndEmpty())
        {
            request.AddBody(body, "text/plain; charset=UTF-8");
        }
        
        string ResponseContent = "";
        
        // A local callback that writes the captured ResponseContent: on an error it logs the
        // message and status and stores null, otherwise it stores the body text.
        void Action( IRestResponse<string> response)
        {
                if (response.IsError) {
                    Debug.Log("Completed: "+response.ErrorMessage+"-"+response.StatusCode);
                    ResponseContent = null;
                    return;
                }
                
                ResponseContent=response.Content;

        }
        
        // The underlying web request is awaited to completion first. GetText then hands the
        // finished response to Action, and PostText returns whatever Action has stored.
        var awaitable = request.Request.SendWebRequest().GetAwaiter();
                             
        await awaitable;
        request.GetText<string>(Action); 

        return ResponseContent;
    }
    
    /// <summary>
    /// Builds the signature: header pairs and body pairs are merged, sorted by key, joined as
    /// key=value with &amp;, given a fixed suffix, and hashed by SHA1 into 40 lowercase hex
    /// characters. For example, with signaturenonce=abc, timestamp=100 and body b=2&amp;a=1, the
    /// text before the suffix is a=1&amp;b=2&amp;signaturenonce=abc&amp;timestamp=100.
    /// </summary>
    public string GetSignature(in Dictionary<string, string> dic,string body ="")
    {
        var sortedHashtable = new Dictionary<string, string>();
        // The entries go into a new dictionary, so adding body pairs does not touch the caller's
        // dic.
        sortedHashtable.AddRange(dic);
        if (body.IsNotNullAndEmpty())
        {
            foreach (var temp in body.Split('&'))
            {
                var arr = temp.Split('=');
                // Pieces without exactly one = are skipped, so a=1=2 or a bare flag adds nothing.
                // A body key equal to a header key, or to an earlier body key, makes
                // Dictionary.Add throw ArgumentException.
                if (arr.Length == 2)
                {
                    sortedHashtable.Add(arr[0], arr[1]);
                }
            }
        }
       
        
        List<KeyValuePair<string, string>> keyValuePairs =
            new List<KeyValuePair<string, string>>(sortedHashtable);  //按key重新排序    
        keyValuePairs.Sort(
            delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
        );

        StringBuilder sb = new StringBuilder();
        
        foreach(var pair in keyValuePairs)
        {
            sb.Append(pair.Key+"="+pair.Value+"&");
        }
        // PostText always passes the nonce and timestamp, so at least one pair exists and sb is
        // never empty when its last character is dropped.
        sb.Remove(sb.Length - 1, 1);//移除掉末尾的&字符，从索引为0的位置开始，移除长度为1
        // The fixed suffix is added after the trailing & is removed, and the text logged on the
        // next line leaves the suffix out.
        string str = sb.ToString() + "SIGNATURE_SALT";
        Debug.Log("signature :" + sb.ToString());
        return SHA1(str);
    }
    
    /// <summary>
    /// Draws eight letters by rejection sampling. source has 52 letters, so limit is 256 - 256 % 52
    /// = 208. Bytes 208 to 255 are thrown away, which leaves 0 to 207, where exactly 4 byte values
    /// map to each letter, so every letter is equally likely.
    /// </summary>
    public string RandomString()
    {
        string source = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        string randomStr = "";
        int limit = 256 - 256 % source.Length;
        byte[] buffer = new byte[1];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            while (randomStr.Length < 8)
            {
                rng.GetBytes(buffer);
                if (buffer[0] >= limit)
                {
                    continue;
                }
                randomStr += source[buffer[0] % source.Length];
            }
        }

        return randomStr;
    }
    
    /// <summary>
    /// Hashes the UTF-8 bytes and lowercases the hex, giving the 40-character form that
    /// GetSignature sends.
    /// </summary>
    public static string SHA1(string content)
    {
        return SHA1(content, Encoding.UTF8).ToLower();
    }
 
    /// <summary>
    /// Returns uppercase hex without separators: BitConverter writes the bytes as pairs such as
    /// 0A-1B, and removing the dashes gives 0A1B.
    /// </summary>
    public static string SHA1(string content, Encoding encode)
    {
        try
        {
            //用System.Security.Cryptography.SHA1CryptoServiceProvider;             
            HashAlgorithm sha1 = new SHA1CryptoServiceProvider();
            byte[] bytes_in = encode.GetBytes(content);
            byte[] bytes_out = sha1.ComputeHash(bytes_in);
            sha1.Dispose();
            String result = BitConverter.ToString(bytes_out);
            result = result.Replace("-", "");
            return result;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception that carries the original message text;
            // the original exception is not attached as its inner exception.
            throw new Exception("SHA1加密出错：" + ex.Message);
        }
    }
    //<summary>
    //加载StreamingAssets中的json数据
    //</summary>
    public static async Task<string> ReadJsonFromStreaming(string filename)
    {
         // Reads StreamingAssets/Json/filename through UnityWebRequest, which also works on
         // Android, where streaming assets sit inside the package and cannot be opened as plain
         // files.
         string url="Json/" + filename;
         Debug.Log(url);
                // Path.Combine joins streamingAssetsPath with Json/filename, and Uri turns the
                // combined path into a URI the web request can load.
                var uri =new Uri(System.IO.Path.Combine(Application.streamingAssetsPath,url));
                UnityWebRequest www = UnityWebRequest.Get(uri);
                var awaitable = www.SendWebRequest().GetAwaiter(); ;
                await awaitable;
                // A network or HTTP error logs the message and returns null, so callers must check
                // for null before parsing.
                if (www.isNetworkError || www.isHttpError )
                {
                    Debug.Log(www.error);
                    return null;
                }
                else
                {
                    Debug.Log(www.downloadHandler.text);
                    string result = www.downloadHandler.text;
                    return result;
                }
    }

    /// <summary>
    /// Makes the same request and does the same parsing as RequestPost, but shows no toast when
    /// success is false. After the checks it parses postresult a second time, so the returned
    /// object is a separate instance from tempObj, holding the same fields.
    /// </summary>
    public static async Task<T> PostSlience<T>(string kind, string body = "") where T : InfoBase, new()
    {
        string target = host + kind;
        Debug.Log(target);
        // PostText is an instance method, so this static method reaches it through the singleton
        // instance.
        string postresult = await QFramework.Singleton<WebUtil>.Instance.PostText(body, target);
        if (postresult.IsNullOrEmpty())
        {
            return new T
            {
                code = 0

            };
        }
        
        Debug.Log(postresult);
        T tempObj = null;
        try
        {
            tempObj = JsonUtility.FromJson<T>(postresult);
        }
        catch (ArgumentException)
        {
            tempObj = null;
        }

        // An empty reply and unparsable text both end in a new T with code 0, as in RequestPost.
        if (tempObj.IsNull())
        {
            return new T
            {
                code = 0,
            };
        }
        else if (tempObj.code == -201)
        {
            VmCenter.GetVm<QFramework.Example.VmMySetting>().BtnLogout.DelOnBtn();
        }
        return JsonUtility.FromJson<T>(postresult);
    }
}

/// <summary>
/// Shows a banner through the GDT SDK's UnifiedBannerAd and keeps the current banner in ad, so it
/// can be closed before a new one loads.
/// </summary>
public class BannerExample:QFramework.Singleton<BannerExample>
{
    /// <summary>
    /// Receives the banner's lifecycle callbacks; each one shows a short toast and logs the event
    /// name under Constants.tagForLog, changing no state.
    /// </summary>
    private class ExampleBannerListener : Tencent.GDT.IUnifiedBannerAdListener
    {
        public void OnAdLoaded()
        {
            String info = "OnAdLoaded";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        public void OnError(Tencent.GDT.AdError error)
        {
            // The SDK's error message follows OnError directly, with no separator.
            String info = "OnError" + error.GetErrorMsg();
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
            
        }

        //Banner 广告曝光回调
        public void OnAdExposured()
        {
            String info = "OnAdExposured";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        //Banner 广告点击回调
        public void OnAdClicked()
        {
            String info = "OnAdClicked";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        //Banner 广告将被关闭回调
        public void OnAdClosed()
        {
            String info = "OnAdClosed";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        public void OnAdLeaveApp()
        {
            String info = "OnAdLeaveApp";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        public void OnDetailPageShown()
        {
            String info = "OnDetailPageShown";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }

        public void OnDetailPageClosed()
        {
            String info = "OnDetailPageClosed";
            ToastPlugin.ToastHelper.ShowToast(info, false);
            Debug.unityLogger.Log(Constants.tagForLog, info);
        }
    }

    /// <summary>
    /// The most recent banner: null until LoadAndShowBanner first runs, and replaced on each later
    /// call.
    /// </summary>
    public Tencent.GDT.UnifiedBannerAd ad;
    private BannerExample(){}
    /// <summary>
    /// The order of steps matters: the previous banner is closed, a new one is made for bannerPosId
    /// with width 375 and height 60, and the listener is set before loading so that the first
    /// callbacks reach it. The ad is then loaded and shown, and its Android view is added to the
    /// activity through AndroidDemoUtils.ShowView as a banner.
    /// </summary>
    public void LoadAndShowBanner()
    {
        CloseBannerAdView();

        ad = new Tencent.GDT.UnifiedBannerAd(Constants.bannerPosId, new Tencent.GDT.AdSize(375, 60));

        ad.SetListener(new ExampleBannerListener());


        //banner必须调用LoadAd 或者 LoadAndShow 或者SetActive(true)才会展示，==否则广告无曝光，可能会被有效流量、作弊监控系统处理==
        // 创建后banner默认是不可见的，如需展示需要调用ad.LoadAndShowAd()，详见接入文档。
        ad.LoadAndShowAd();

        // ShowView posts the attach to the Android UI thread, so the view can appear after this
        // method returns.
        AndroidDemoUtils.ShowView(ad.GetAndroidNativeView(), true);
    }

    public void CloseBannerAdView()
    {
        // There is nothing to close before the first banner exists.
        if (ad == null)
        {
            return;
        }
        // ad still refers to the closed banner afterwards; the next LoadAndShowBanner calls
        // CloseAd on it again before replacing it.
        ad.CloseAd();
    }
}
