/*
 * Sends the game client's requests to the server and applies each reply to shared client state and
 * to view models. Each method builds a request body in one of three ways: a "key=value&..." string
 * (sometimes passed through ExternMethod.GetJsonArgs), a JSON string assembled by hand, or a
 * ParamTiny serialized with ToJson. It posts the body through WebUtil, and on a success code it
 * writes results into DataMng, ModelUser or WebUtil.user_token, refreshes view models fetched from
 * VmCenter, and re-enables the button that started the call. Most methods are async void, so
 * callers cannot await them. ReqIndexGetToken returns a Task so OpenThirdTask can wait for its
 * token. The login methods share one sequence: read the saved user record, overwrite its id and
 * token, save it, set the global token, then send the loading procedure event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class WebCenter : Singleton<WebCenter>
{
    /// <summary>
    /// Kept private so the only instance comes from the Singleton&lt;WebCenter&gt; base.
    /// </summary>
    private WebCenter()
    {
    }

    /// <summary>
    /// No setup is done here; methods read the state they need from other singletons at call time.
    /// </summary>
    public override void OnSingletonInit()
    {
    }

    /// <summary>
    /// Reports an ad click count, and on success copies the server's is_spite flag into DataMng.
    /// </summary>
    public static async void ReqAdsClick(int type, string ads, int num)
    {
        // For example, type 2, ads "a1" and num 3 give "type=2&ads_id=a1&click_num=3", which
        // ExternMethod.GetJsonArgs converts before posting.
        var strData = $"type={type}&ads_id={ads}&click_num={num}";
        var info = await WebUtil.Instance.RequestPost<InfoTiny>("ads/click", ExternMethod.GetJsonArgs(@strData));
        if (info.success)
        {
            DataMng.Instance.is_spite = info.data.is_spite;
        }
    }

    /// <summary>
    /// Reports an ad push result with its code and message; on success it updates DataMng.is_spite
    /// the same way ReqAdsClick does.
    /// </summary>
    public static async void ReqAdsPush(int type, string ads, string code, string msg)
    {
        // A message for which IsNull is true is passed through unchanged; otherwise all double
        // quotes are removed before the message is placed in the argument string.
        if (!msg.IsNull())
        {
            msg = msg.Replace("\"", "");
        }

        var strData = $"type={type}&ads_id={ads}&code={code}&msg={msg}";
        var info = await WebUtil.Instance.RequestPost<InfoTiny>("ads/push", ExternMethod.GetJsonArgs(strData));
        if (info.success)
        {
            DataMng.Instance.is_spite = info.data.is_spite;
        }
    }

    /// <summary>
    /// Exchanges a WeChat authorization code for a user id and token, stores them, and moves the
    /// app on to loading.
    /// </summary>
    public static async void ReqWechatRegister(string code, int client_type, string phone_model, string sys_version)
    {
        // The JSON is built by concatenation: code and the device strings are quoted, and
        // client_type is a bare number. For example, code "abc" with client_type 1 gives
        // {"code":"abc","client_type":1,"phone_model":"...","sys_version":"..."}, with the model
        // and OS taken from Unity's SystemInfo.
        var strData =
            "{\"code\":\"" + code +
            "\",\"client_type\":" + client_type +
            ",\"phone_model\":\"" + SystemInfo.deviceModel +
            "\",\"sys_version\":\"" + SystemInfo.operatingSystem +
            "\"}";
        var info = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/wechat_register", strData);
        Debug.Log(info);
        // These login calls test code == 1 directly rather than info.success.
        if (1 == info.code)
        {
            // Reading the saved record first keeps its other fields, such as boothList, so that
            // only user_id and user_token are replaced before the save.
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = info.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = info.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            // The token is stored on WebUtil as well as in the saved record, and the id is pushed
            // to DataMng in both numeric and string form.
            WebUtil.user_token = info.data.userinfo.user_token;
            DataMng.SetUserId(info.data.userinfo.user_id);
            DataMng.UserID = info.data.userinfo.user_id.ToString();
            // Sending EventProcedure with PdLoading switches the app to the loading procedure once
            // the new identity is in place.
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLoading) });
        }
    }

    /// <summary>
    /// Apple sign-in follows the same steps as the WeChat login. client_type is fixed at 0, and
    /// head_img and user_nickname are sent as empty strings.
    /// </summary>
    public static async void ReqAppleRegister(string apple_id, string user_nickname)
    {
        int client_type = 0;

        var strData =
            "{\"apple_id\":\"" + apple_id +
            "\",\"client_type\":" + client_type +
            ",\"head_img\":\"" + "" +
            "\",\"user_nickname\":\"" + "" +
            "\",\"phone_model\":\"" + SystemInfo.deviceModel +
            "\",\"sys_version\":\"" + SystemInfo.operatingSystem +
            "\"}";
        var info = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_apple_login", strData);
        if (1 == info.code)
        {
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = info.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = info.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            WebUtil.user_token = info.data.userinfo.user_token;

            DataMng.UserID = info.data.userinfo.user_id.ToString();
            DataMng.SetUserId(info.data.userinfo.user_id);
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLoading) });
        }
    }

    /// <summary>
    /// Logs in with a phone number and SMS code. On success it pops the current page and then runs
    /// the shared login sequence. The button is re-enabled whether the reply succeeds or fails.
    /// </summary>
    public static async void ReqSmsRegister(string mobile, string code = "", string type = "", VmBtn btn = null)
    {
        int client_type = 0;

        // mobile, code and type are inserted without quotes, so they appear as bare JSON values;
        // for example, mobile 13800000000 becomes "mobile":13800000000.
        var strData =
            "{\"mobile\":" + mobile +
            ",\"code\":" + code +
            ",\"type\":" + type +
            ",\"client_type\":" + client_type +
            ",\"head_img\":\"" + "" +
            "\",\"user_nickname\":\"" + "" +
            "\",\"phone_model\":\"" + SystemInfo.deviceModel +
            "\",\"sys_version\":\"" + SystemInfo.operatingSystem +
            "\"}";
        Debug.Log(strData);
        var info = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_mobile_login", strData);
        Debug.Log(info);
        if (1 == info.code)
        {
            // The login page is popped before the stored identity changes and the loading
            // procedure starts.
            Navigation.Pop();
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = info.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = info.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            WebUtil.user_token = info.data.userinfo.user_token;

            DataMng.UserID = info.data.userinfo.user_id.ToString();
            DataMng.SetUserId(info.data.userinfo.user_id);
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLoading) });
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
        else
        {
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
    }

    /// <summary>
    /// Logs in with a phone number and password, sending a plain form string that is not passed
    /// through GetJsonArgs.
    /// </summary>
    public static async void ReqPhonePwLogin(string mobile, string password, VmBtn btn = null)
    {
        int client_type = 0;

        var strData =
            "mobile=" + mobile +
            "&password=" + password +
            "&client_type=" + client_type +
            "&phone_model=" + SystemInfo.deviceModel +
            "&sys_version=" + SystemInfo.operatingSystem;
        var info = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_name_login", strData);
        Debug.Log(info);
        // On success the button is left disabled, because the page is popped and loading begins.
        // On failure a fixed error toast is shown and the button is restored.
        if (1 == info.code)
        {
            Navigation.Pop();
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = info.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = info.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            WebUtil.user_token = info.data.userinfo.user_token;

            DataMng.UserID = info.data.userinfo.user_id.ToString();
            DataMng.SetUserId(info.data.userinfo.user_id);
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLoading) });
        }
        else
        {
            UiCenter.Instance.ShowToast("密码错误，请重试");
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
    }

    /// <summary>
    /// Requests an SMS verification code; mobile, type and is_test are inserted as bare JSON
    /// values.
    /// </summary>
    public static async void ReqVerifyCode(string mobile, string type, string is_test, VmBtn btn = null,
        CallBack callBack = null)
    {
        var strData = "{\"mobile\":" + mobile +
                      ",\"type\":" + type +
                      ",\"is_test\":" + is_test +
                      "}";
        var info = await WebUtil.Instance.RequestPost<InfoWechatRegister>("getverifycode/get_code", strData);
        Debug.Log(info);
        // On success a fixed toast is shown and the callback runs, but the button stays disabled.
        // The button is restored only when the request fails.
        if (1 == info.code)
        {
            UiCenter.Instance.ShowToast("验证码发送成功");
            callBack?.Invoke();
        }
        else
        {
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
    }

    /// <summary>
    /// Requests a code for binding a new phone number. Unlike ReqVerifyCode, this re-enables the
    /// button on both success and failure, and it runs the callback only on success.
    /// </summary>
    public static async void ReqBindCode(string mobile, VmBtn btn = null, CallBack callBack = null)
    {
        var strData = "{\"mobile\":" + mobile + "}";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("getverifycode/get_new_code", strData);
        Debug.Log(info);
        if (1 == info.code)
        {
            UiCenter.Instance.ShowToast("验证码发送成功");
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }

            if (callBack != null)
            {
                callBack();
            }
        }
        else
        {
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
    }

    /// <summary>
    /// Binds a phone number with its code. On success it shows the server message, updates the
    /// cached mobile in mInfoUser, refreshes VmMySetting, and pops the page.
    /// </summary>
    public static async void ReqBindPhone(string mobile, string code, VmBtn btn = null)
    {
        var strData = "{\"mobile\":" + mobile +
                      ",\"code\":" + code +
                      "}";
        Debug.Log(strData);
        var info = await WebUtil.Instance.RequestPost<InfoBase>("user/bind_mobile", strData);
        Debug.Log(info);
        if (1 == info.code)
        {
            UiCenter.Instance.ShowToast(info.msg);
            DataMng.mInfoUser.data.mobile = mobile;
            VmCenter.GetVm<VmMySetting>().UpdateVm();
            Navigation.Pop();
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
        else
        {
            if (btn != null)
            {
                btn.Interactable.Value = true;
            }
        }
    }

    /// <summary>
    /// Posts an empty body and discards the reply.
    /// </summary>
    public static async void ReqMyShareLink()
    {
        await WebUtil.Instance.RequestPost<InfoShareLink>("useraddons/binding_relationship", "");
    }

    /// <summary>
    /// Requests the share link for background id, re-enabling the button before the reply is
    /// checked; share_path is stored in ModelUser only on success.
    /// </summary>
    public async void AsyncShareLink(VmBtn btn, int id)
    {
        var strArgs = $"bg_id={id}";
        var info = await WebUtil.Instance.RequestPost<InfoShareLink>("useraddons/my_share_link", strArgs);
        btn.SetEnable(true);

        if (info.success)
        {
            ModelUser.Instance.MyShareLink = info.data.share_path;
        }
    }

    /// <summary>
    /// Android only: it uses AndroidJavaClass to reach the current Unity activity and calls that
    /// activity's GetOaid and GetDeviceId methods.
    /// </summary>
    public async void OpenThirdTask(VmBtn btn = null)
    {
        var aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var jo = aj.GetStatic<AndroidJavaObject>("currentActivity");

        DataMng.Instance.mOaid = jo.Call<string>("GetOaid");
        DataMng.Instance.mDeviceID = jo.Call<string>("GetDeviceId");

        // Awaited so that MoneyTaskToken is set from this reply before OpenMoneyTask reads it; if
        // the request fails, the token keeps its previous value.
        await ReqIndexGetToken(DataMng.Instance.mDeviceID, DataMng.Instance.mOaid);

        BridgeAndroid.Instance.OpenMoneyTask(ModelUser.Instance.UserId, DataMng.Instance.MoneyTaskToken);

        if (btn != null)
        {
            btn.SetEnable(true);
        }
    }

    public async void OpenYuwan(VmBtn btn = null, string url = "")
    {
        if (btn != null)
        {
            btn.Interactable.Value = true;
        }
    }

    /// <summary>
    /// Returns a Task rather than void so that OpenThirdTask can await it. The body is a plain form
    /// string of device_id and oaid.
    /// </summary>
    public static async Task ReqIndexGetToken(string device_id, string oaid)
    {
        var strArgs = "device_id=" + device_id + "&oaid=" + oaid;
        var info = await WebUtil.Instance.RequestPost<InfoTiny>("index/get_token", strArgs);

        if (info.success)
        {
            DataMng.Instance.MoneyTaskToken = info.data.token;
        }
    }

    /// <summary>
    /// Tells the server to skip the novice flow and clears DataMng.is_novice only when the server
    /// reports success.
    /// </summary>
    public static async void SkipNovice()
    {
        var info = await WebUtil.Instance.RequestPost<InfoTiny>("index/skip_novice", "");
        if (info.success)
        {
            DataMng.Instance.is_novice = false;
        }
    }

    public static async void ReqGetCoinSumAds(int type)
    {
        var strData = $"watch_ads={1}&ads_id={AdsMgr.Instance.IdReward[type, AdsMgr.Instance.AdsTypeReward]}&source={AdsMgr.Instance.AdsTypeReward}";
    }

    /// <summary>
    /// Buys a shop item by good_id. The button is re-enabled before the reply is checked.
    /// </summary>
    public static async void ReqShopBuy(IBtn btn, int goodId)
    {
        var tiny = new ParamTiny
        {
            good_id = goodId
        };
        var info = await WebUtil.Instance.RequestPost<ShopBuy>("shop/buy_foods", tiny.ToJson());
        btn.SetEnable(true);
        // current_diamond replaces the diamond count as an absolute value, while add_coin is added
        // as a delta. The server message is shown as a toast whether or not the purchase succeeds.
        if (info.code == 1)
        {
            DataMng.Instance.FJewel = info.data.current_diamond;
            DataMng.Instance.AddCoin(info.data.add_coin);
            AudioManager.Instance.PlaySound(AudioManager.AudioType.EffectShopBuy);
        }
        UiCenter.Instance.ShowToast(info.msg);
    }

    /// <summary>
    /// Buys a staple order; index is the order's position in the list stored under
    /// DataMng.CurStapleKey.
    /// </summary>
    public static async void ReqShopBuyStaple(IBtn btn, ItemShopStaple item,int index = 0)
    {
        var strData = "order_sn=" + item.order_sn;
        var info = await WebUtil.Instance.RequestPost<ShopBuy>("staple/staple_buy", ExternMethod.GetJsonArgs(strData));
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.FJewel = info.data.current_diamond;
            DataMng.Instance.AddCoin(info.data.add_coin);
            AudioManager.Instance.PlaySound(AudioManager.AudioType.EffectShopBuy);
            // The entry is removed only if index is below the list count. For example, with 3
            // entries and index 3 nothing is removed, but the view is still refreshed from the
            // same list.
            if(index < DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.Count)
             DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.RemoveAt(index);
            VmCenter.GetVm<VmShopExternView>().UpdateStapleListVm(DataMng.DicInfoShopStapleList[DataMng.CurStapleKey]);
        }
        UiCenter.Instance.ShowToast(info.msg);
    }
    /// <summary>
    /// Confirms a sell order. The sell tip is swapped for the success tip before the request, so
    /// the waiting state shows while the reply is pending. The button is re-enabled in every branch
    /// of the switch.
    /// </summary>
    public static async void ReqSellOK(IBtn btn,int oderId,string real_name)
    {
        UIKit.HidePanel<UiSellTip>();
        BlackBg.Push<UiSellSuccedTip>(UILevel.Pop, null, UILevel.Pop);
        var tiny = new ParamTiny
        {
            order_id = oderId,
            real_name = real_name,
        };
        var info = await WebUtil.Instance.RequestPost<SellResult>("shop/buy_order", tiny.ToJson());
        switch (info.code)
        {
            // Code -300 pops the success tip, opens the authentication panel, and passes the whole
            // reply to VmSellAuthen.UpdateWxVm.
            case -300:
                btn.SetEnable(true);
                BlackBg.Pop();
                BlackBg.Push<UiSellAuthen>(UILevel.Pop, null, UILevel.Pop);
                VmCenter.GetVm<VmSellAuthen>().UpdateWxVm(info);
                break;
            // On success the order is marked authenticated and the success tip switches from
            // waiting to done. A purchase event tagged "money" is also sent through BridgeAndroid.
            case 1:
                btn.SetEnable(true);
                DataMng.mSell.data.authentication = 1;
                VmCenter.GetVm<VmSellView>().UpdateVm();
                VmCenter.GetVm<VmSellSuccedTip>().IsWait.Value = false;
                VmCenter.GetVm<VmSellSuccedTip>().IsDone.Value = true;
                BridgeAndroid.Instance.onEventPurchase("money");
                break;
            // Any other code pops the success tip and shows the server message.
            default:
                btn.SetEnable(true);
                BlackBg.Pop();
                UiCenter.Instance.ShowToast(info.msg);
                break;
        }
    }

    /// <summary>
    /// Loads the first page of the sell log, with 7 entries per page.
    /// </summary>
    public static async void ReqSellLog()
    {
        var tiny = new ParamTiny
        {
            page = 1,
            pagesize = 7,
        };
        // The reply replaces DataMng.mSellDetail before its code is checked, so a failed reply is
        // stored as well; the view is refreshed only on code 1.
        DataMng.mSellDetail = await WebUtil.Instance.RequestPost<SellDetail>("shop/sell_log", tiny.ToJson());
        if (DataMng.mSellDetail.code == 1)
        {
            VmCenter.GetVm<VmSellView>().ShowSellLog(DataMng.mSellDetail);
        }
    }

    /// <summary>
    /// Requests the same sell_log page as ReqSellLog, but builds the body from a form string passed
    /// through GetJsonArgs.
    /// </summary>
    public static async void ReqIndexRidership()
    {
        var strData = $"page={1}&pagesize={7}";
        DataMng.mSellDetail = await WebUtil.Instance.RequestPost<SellDetail>("shop/sell_log", ExternMethod.GetJsonArgs(strData));
        if (DataMng.mSellDetail.code == 1)
        {
            VmCenter.GetVm<VmSellView>().ShowSellLog(DataMng.mSellDetail);
        }
    }

    /// <summary>
    /// Rents a booth entirely on the client, with no request. It deducts the rent through AddCoin
    /// with a negative amount, unlocks the booth at level 1, and shows the booth dialog.
    /// </summary>
    public static void ReqBoothHire(DataBooth mData)
    {
        DataMng.Instance.AddCoin(-mData.rent);
        mData.status = true;
        mData.level = 1;
        VmCenter.GetVm<VmBoothGet>().ShowBoothGet(mData);

        // mData.type is used as the index into both the home data's booth list and the saved
        // boothList, and the saved record is then written out.
        DataMng.Instance.HomeIndex.data.booth[mData.type] = mData;
        DataMng.Instance.mUserInfo.boothList[mData.type] = mData;
        CL.DataBase.Save(DataMng.Instance.mUserInfo);

        // While the novice guide is at step 1 or step 4, the matching guide hint is hidden after
        // the rent.
        if (DataMng.mUserData.StepCurNovice == 1)
        {
            VmCenter.GetVm<VmNewGuide>().HideStep01();
        }
        else if (DataMng.mUserData.StepCurNovice == 4)
        {
            VmCenter.GetVm<VmNewGuide>().HideStep03();
        }
    }

    /// <summary>
    /// Requests a booth upgrade with an empty body, and on success stores too_coin from the reply.
    /// </summary>
    public static async void ReqBoothUp(DataBooth mData)
    {
        var info = await WebUtil.ReqPost<InfoBoothUpgrade>("booth/upgrade", "");
        if (info.success)
        {
            DataMng.Instance.TooCoin = info.data.too_coin;
        }
    }

    /// <summary>
    /// Reports a watched ad for extra wheel draws through PostSlience. On code 1 the reply data
    /// goes to DataMng.CheckForAds.
    /// </summary>
    public static async void ReqLuckWheelAdd(VmBtn btn, string id)
    {
        var tiny = new ParamTiny
        {
            ads_id = id,
            ads_type = "draw_addtimes"
        };
        var info = await WebUtil.PostSlience<InfoTiny>("report/adsup", tiny.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// Same report as ReqLuckWheelAdd but for the double-earnings ad type. It serializes with
    /// JsonUtility directly and checks success instead of code.
    /// </summary>
    public static async void ReqBoothAddDoubleSec(IBtn btn, string id)
    {
        var tiny = new ParamTiny
        {
            ads_id = id,
            ads_type = "double_earntime"
        };
        var info = await WebUtil.PostSlience<InfoTiny>("report/adsup", JsonUtility.ToJson(tiny));
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// The draw mask is shown first so that input is blocked while the request is pending.
    /// </summary>
    public static async void ReqSnackDraw(VmBtn btn)
    {
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
        var tiny = new ParamTiny
        {
        };
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        var booth = "";
        // Reads exactly the first six entries of boothList, so the list must hold at least six
        // booths. Each booth becomes "id:level:unlocked"; for example, booths (1, 2, unlocked) and
        // (2, 1, locked) start "1:2:1|2:1:0|".
        for (var i = 0; i < 6; i++)
        {
            var number = DataMng.Instance.ListBooth[i].id;
            var level = DataMng.Instance.ListBooth[i].level;
            var unlocked = DataMng.Instance.ListBooth[i].status ? 1 : 0;
            booth += $"{number}:{level}:{unlocked}|";
        }

        // Drops the trailing "|" left by the loop.
        booth = booth.Remove(booth.Length - 1);
        tiny.other_booth = booth;
        tiny.coin = DataMng.mUserData.Coin;
        tiny.prosperity = DataMng.mUserData.Prosperity;
        var info = await WebUtil.ReqPost<SnackDrawResult>("shop/lottery_result_v2", tiny.ToJson());
        btn.SetEnable(true);
        // On success the mask stays shown for the result display. rand_num is set to Prosperity
        // divided by 100, the data is saved, and the server's next_prosperity replaces the home
        // prosperity value. On failure the mask is hidden.
        if (info.code == 1)
        {
            DataMng.mUserData.StepDrawFood = 0;
            DataMng.Instance.HomeIndex.data.possession.rand_num = DataMng.mUserData.Prosperity / 100;
            DataMng.SaveData();
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
            DataMng.Instance.MySnackDrawResult = info;
            DataMng.Instance.HomeIndex.data.prosperity = info.data.next_prosperity;
            DataMng.Instance.AddProsperity(0);
        }
        else
        {
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;
        }
    }

    /// <summary>
    /// Same flow as ReqSnackDraw, but it posts to the staple endpoint and passes the result to
    /// DrawStapleAShowResult instead of storing it.
    /// </summary>
    public static async void ReqStapleDraw(VmBtn btn)
    {
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
        var tiny = new ParamTiny();
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        var booth = "";
        for (var i = 0; i < 6; i++)
        {
            var number = DataMng.Instance.ListBooth[i].id;
            var level = DataMng.Instance.ListBooth[i].level;
            var unlocked = DataMng.Instance.ListBooth[i].status ? 1 : 0;
            booth += $"{number}:{level}:{unlocked}|";
        }

        booth = booth.Remove(booth.Length - 1);
        tiny.other_booth = booth;
        tiny.coin = DataMng.mUserData.Coin;
        tiny.prosperity = DataMng.mUserData.Prosperity;
        var info = await WebUtil.ReqPost<SnackDrawResult>("staple/staple_result", tiny.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.mUserData.StepDrawFood = 0;
            DataMng.Instance.HomeIndex.data.possession.rand_num = DataMng.mUserData.Prosperity / 100;
            DataMng.SaveData();
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
            DataMng.Instance.DrawStapleAShowResult(info);
            DataMng.Instance.HomeIndex.data.prosperity = info.data.next_prosperity;
            DataMng.Instance.AddProsperity(0);
        }
        else
        {
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;
        }
    }

    /// <summary>
    /// Reports an ad watched for a diamond task.
    /// </summary>
    public static async void ReqDiamondGetWatch(VmBtn btn, int taskId, string adsid)
    {
        var tiny = new ParamTiny
        {
            watch_ads = 1,
            ads_id = adsid,
            task_id = taskId
        };
        var info = await WebUtil.Instance.RequestPost<DiamondWatch>("task/watch_ads", tiny.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
            // Only the first task whose id matches gets the server's finish_num and a view
            // refresh; if no id matches, nothing is refreshed.
            for (var i = 0; i < DataMng.mDiamond.data.list.Count; i++)
            {
                if (DataMng.mDiamond.data.list[i].id == taskId)
                {
                    DataMng.mDiamond.data.list[i].finish_num = info.data.finish_num;
                    VmCenter.GetVm<VmDiamondsGet>().UpdateVm(DataMng.mDiamond);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Claims a diamond task reward. The diamond total is set from the reply, and the matching task
    /// is marked received with its reward_total zeroed.
    /// </summary>
    public static async void ReqDiamondGet(VmBtn btn, int taskId)
    {
        var tiny = new ParamTiny
        {
            task_id = taskId
        };
        var info = await WebUtil.Instance.RequestPost<DiamondWatch>("task/receive", tiny.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.FJewel = info.data.current_diamond;
            for (var i = 0; i < DataMng.mDiamond.data.list.Count; i++)
            {
                if (DataMng.mDiamond.data.list[i].id == taskId)
                {
                    DataMng.mDiamond.data.list[i].is_receive = 1;
                    DataMng.mDiamond.data.list[i].reward_total = 0;
                    VmCenter.GetVm<VmDiamondsGet>().UpdateVm(DataMng.mDiamond);
                    break;
                }
            }
        }

        // The server message is shown whether or not the claim succeeded.
        UiCenter.Instance.ShowToast(info.msg);
    }

    public void ShowMillionaire()
    {
        // Pushes the millionaire panel at pop level over the black background.
        BlackBg.Push<UiMillionaire>(UILevel.Pop, null, UILevel.Pop);
    }

    /// <summary>
    /// Requests rich-player data for the current NPC's id, and on success copies only the data part
    /// into DataMng.mMillionaire.
    /// </summary>
    public static async void ReqMillionaire()
    {
        var roleId = DataMng.NPC.id;
        var tiny = new ParamTiny
        {
            role_id = roleId
        };
        var info = await WebUtil.Instance.RequestPost<Millionaire>("role/rich", tiny.ToJson());
        if (info.code == 1)
        {
            DataMng.mMillionaire.data = info.data;
        }
    }

    /// <summary>
    /// Resets the express view before the request: more clicks are allowed, the timer returns to 0,
    /// the get button shows, and the watch button and bar hide. These changes stay whatever the
    /// reply is.
    /// </summary>
    public static async void ReqMoreEMS(VmBtn btn, string adsId)
    {
        VmCenter.GetVm<VmEMSView>().IsCanMoreClick.Value = true;
        VmCenter.GetVm<VmEMSView>().MyTimer.Value = 0;
        VmCenter.GetVm<VmEMSView>().ShowBtnGet.Value = true;
        VmCenter.GetVm<VmEMSView>().ShowBtnWatch.Value = false;
        VmCenter.GetVm<VmEMSView>().ShowBar.Value = false;
        var tiny = new ParamTiny
        {
            ads_id = adsId
        };
        var info = await WebUtil.PostSlience<InfoTiny>("report/get_express_out", tiny.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
          DataMng.Instance.CheckForAds(info.data);
        }
    }

    // 申请提交
    public async void AsyncWithdraw(VmBtn btn,int moneyId, string realName = "")
    {
        // Opens the withdraw panel in its waiting state before posting, so the user sees progress
        // until the reply arrives.
        UIKit.OpenPanel<UiMyWathdraw>();
        var vm = VmCenter.GetVm<VmMyWathdraw>();
        vm.UpdateVmWaite();

        var strArgs = $"id={moneyId}&real_name={realName}";
        var info = await WebUtil.Instance.RequestPost<UserAduit>("pay/pay_user_wx_account", ExternMethod.GetJsonArgs(strArgs));
        btn.SetEnable(true);
        // Code 1 shows the completed withdrawal. Code -300 closes the panel and opens the WeChat
        // authentication page. Any other code closes the panel and shows the server message.
        switch (info.code)
        {
            case 1:
                vm.UpdateVmComplete(info);
                break;
            case -300:
                UIKit.ClosePanel<UiMyWathdraw>();
                Navigation.Push<UiMyWechatAuthen>();
                VmCenter.GetVm<VmMyWechatAuthen>().UpdateVm();
                break;
            default:
                UIKit.ClosePanel<UiMyWathdraw>();
                UiCenter.Instance.ShowToast(info.msg);
                break;
        }
    }

    public static async void ReqLeafletAdd(IBtn btn, string ads)
    {
        var tiny = new ParamTiny
        {
            ads_id = ads
        };
        var info = await WebUtil.Instance.RequestPost<InfoLeafletIndex>("leaflet/add_leaflet", tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    // 申请提交
    public async void AsyncApplyWithdraw(VmBtn btn, int moneyId, string realName = "")
    {
        // Same flow and reply handling as AsyncWithdraw, posted to the pay_user_aduit endpoint
        // instead.
        UIKit.OpenPanel<UiMyWathdraw>();
        var vm = VmCenter.GetVm<VmMyWathdraw>();
        vm.UpdateVmWaite();

        var strArgs = $"id={moneyId}&real_name={realName}";
        var info = await WebUtil.Instance.RequestPost<UserAduit>("pay/pay_user_aduit", ExternMethod.GetJsonArgs(strArgs));
        btn.SetEnable(true);
        switch (info.code)
        {
            case 1:
                vm.UpdateVmComplete(info);
                break;
            case -300:
                UIKit.ClosePanel<UiMyWathdraw>();
                Navigation.Push<UiMyWechatAuthen>();
                VmCenter.GetVm<VmMyWechatAuthen>().UpdateVm();
                break;
            default:
                UIKit.ClosePanel<UiMyWathdraw>();
                UiCenter.Instance.ShowToast(info.msg);
                break;
        }
    }

    // 保存我的社交信息
    public async void AsyncSetSocialMng(string wx, string qq, int visiable = 1)
    {
        // For example, wx "a", qq "b" and visiable 0 give
        // "wx_account=a&qq_account=b&is_visible=0". On success only is_visible is stored in
        // ModelUser.SocialInfo.
        var strArgs = $"wx_account={wx}&qq_account={qq}&is_visible={visiable}";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("user/social_contact", ExternMethod.GetJsonArgs(strArgs));
        if (info.success)
        {
            ModelUser.Instance.SocialInfo.is_visible = visiable;
        }
    }

    /// <summary>
    /// Saves the social accounts with visibility fixed at 1. On success it stores both accounts in
    /// mInfoUser and shows a fixed toast.
    /// </summary>
    public async void AsyncSetSocialInfo(VmBtn btn, string wx, string qq)
    {
        var strArgs = "wx_account=" + wx + "&qq_account=" + qq + "&is_visible=1";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("user/social_contact", ExternMethod.GetJsonArgs(strArgs));
        btn.SetEnable(true);
        if (info.success)
        {
            UiCenter.Instance.ShowToast("保存成功");
            DataMng.mInfoUser.data.wx_account = wx;
            DataMng.mInfoUser.data.qq_account = qq;
        }
    }

    /// <summary>
    /// Takes a plain UI Button rather than a VmBtn, and sends the level as a quoted JSON string.
    /// </summary>
    public async void AsyncGetLevelReward(Button btn, ItemLevel levelItem)
    {
        // The doubled braces are escapes in the interpolated string, so level 5 gives
        // {"level":"5"}.
        var strArgs = $"{{\"level\":\"{levelItem.level}\"}}";
        var info = await WebUtil.Instance.RequestPost<InfoUpLevel>("useraddons/level_reward", strArgs);
        if (info.success)
        {
            // On success the diamond total is set from the reply and the button is disabled so the
            // reward cannot be claimed again. On failure the button is made interactive.
            DataMng.Instance.FJewel = info.data.diamond;
            UiCenter.Instance.ShowToast("领取成功");
            if (btn != null)
            {
                btn.interactable = false;
            }
        }
        else
        {
            UiCenter.Instance.ShowToast("领取失败");
            if (btn != null)
            {
                btn.interactable = true;
            }
        }
    }

    /// <summary>
    /// Reports power consumed. Only on success is the pending amount in MyTimer reset to 0, so it
    /// is not sent a second time.
    /// </summary>
    public static async void ReqSubUserPower(float power)
    {
        var tiny = new ParamTiny
        {
            consume = power,
        };
        var info = await WebUtil.Instance.RequestPost<InfoAddPower>("index/update_power", tiny.ToJson());
        if (info.success)
        {
            MyTimer.Instance.UserPowerForSub = 0;
        }
    }

    /// <summary>
    /// Reports an ad watched for power and passes the reply data to CheckForAds on success.
    /// </summary>
    public static async void ReqIndexAddPower(IBtn btn, string ads)
    {
        var tiny = new ParamTiny
        {
            ads_id = ads,
        };
        var info = await WebUtil.Instance.RequestPost<InfoAddPower>("index/add_power", tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
          DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// No request is made: the NPC from the cached home data is applied and HasNPC is cleared.
    /// </summary>
    public static  void ReqIndexGetNPC()
    {
        DataMng.Instance.SetNPC(DataMng.Instance.HomeIndex.data.npc_npc);
        DataMng.HasNPC = false;
    }

    /// <summary>
    /// No request is made. If speed_watch_num is above zero, the speed-up dialog opens with the
    /// remaining count; at zero or below, a fixed limit toast is shown.
    /// </summary>
    public static  void ReqIndexGetPowerWatch()
    {
        var num = DataMng.Instance.HomeIndex.data.userpower.speed_watch_num;
        if (num > 0)
        {
            var vmDlg = VmCenter.GetVm<VmDlgWatchAdsForAddSpeed>();
            vmDlg.ShowUi(false, num);
        }
        else
        {
            UiCenter.Instance.ShowToast("次数已达到上限，明天再试。");
        }
    }

    /// <summary>
    /// The sale UI is opened and is_seller is set before the request, and none of this is undone if
    /// the request fails. The reply is not read; only the button is restored.
    /// </summary>
    public static async void ReqIndexUpdateSeller(IBtn btn, string ads)
    {
        BlackBg.Pop();
        DataMng.Instance.HomeIndex.data.possession.is_seller = true;//加这个主要是为了，判断可以进行点击了。
        TypeEventSystem.Send(new EventOnSaleOpen() { show = true });
        VmCenter.GetVm<VmDlgGo2Sale>().ShowUi();
        var tiny = new ParamTiny
        {
            ads_id = ads,
        };
        var info = await WebUtil.Instance.RequestPost<InfoBase>("index/update_seller", tiny.ToJson());
        btn.SetEnable(true);
    }
    /// <summary>
    /// Posts to the same endpoint as ReqIndexUpdateSeller with the fixed ads_id the inline comment
    /// marks, but sets is_seller only after a successful reply.
    /// </summary>
    public static async void ReqFinishGreenHand()
    {
        var tiny = new ParamTiny
        {
            ads_id = "100",//新手任务完成标识
        };
        var info = await WebUtil.Instance.RequestPost<InfoBase>("index/update_seller", tiny.ToJson());
        if (info.success)
        {
            DataMng.Instance.HomeIndex.data.possession.is_seller = true;//加这个主要是为了，判断可以进行点击了。
        }
    }
    /// <summary>
    /// On success the callback runs before the reply data is passed to CheckForAds.
    /// </summary>
    public static async void ReqIndexWatchAds(IBtn btn, string ads, CallBack callBack = null)
    {
        var tiny = new ParamTiny
        {
            ads_id = ads
        };
        var info = await WebUtil.Instance.RequestPost<InfoTiny>("index/watch_ads", tiny.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            callBack?.Invoke();
            DataMng.Instance.CheckForAds(info.data);
        }
    }
    
    public async void AsyncNewNotice(CallBack callBack = null)
    {
        // Returns without a request or a callback for green-hand users and Apple logins.
        if (DataMng.Instance.IsGreenHand() || DataMng.mGlobalParams.data.is_apple_login)
        {
            return;
        }

        var info = await WebUtil.Instance.RequestPost<InfoNoticeList>("systems/notice", "");

        // Stores the whole notice list on success. An unread first notice is shown in the announce
        // panel, which is given the callback; a read first notice runs the callback directly. No
        // callback runs on failure or when the list is empty.
        if (info.success)
        {
            DataMng.Instance.mInfoNoticeList = info;
            if (info.data.list.Count > 0)
            {
                if (info.data.list[0].is_read == 0)
                {
                    BlackBg.Push<UiAnnounce>(UILevel.Pop, null, UILevel.Pop);
                    VmCenter.GetVm<VmAnnounce>().UpdateVm(info.data.list[0], callBack);
                }
                else
                {
                    if (callBack != null)
                    {
                        callBack();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Submits a real name and ID card number. The server message is shown as a toast for every
    /// reply.
    /// </summary>
    public async void AsyncUserNameCheck(IBtn btn, string name, string idcard, CallBack callBack = null)
    {
        var strArgs = "realname=" + name + "&id_card=" + idcard;
        var info = await WebUtil.Instance.RequestPost<InfoBase>("index/check_idcard", ExternMethod.GetJsonArgs(strArgs));
        btn.SetEnable(true);
        UiCenter.Instance.ShowToast(info.msg);
        switch (info.code)
        {
            // Code 1 sets PdMain.LoadStep to 3.
            case 1: //成功
                PdMain.LoadStep = 3;
                break;
            // Code 2 shows a tip with the home data's tip_notice text; its confirm action triggers
            // the logout button's handler. Code 0 and any other code do nothing beyond the toast.
            case 2: //异地
                VmCenter.GetVm<VmTxtTip>().InitTxtTip(DataMng.Instance.HomeIndex.data.tip_notice, "提示", () =>
              {
                  VmCenter.GetVm<VmMySetting>().BtnLogout.DelOnBtn();
              }, false,"确认");
                break;
            case 0: break;
        }
    }
    public async void AsyncApplyChannel()
    {
        // Opens the apply panel in its waiting state before posting an empty body.
        BlackBg.Push<UiApplyChannel>(UILevel.Pop,null,UILevel.Pop);
        var vm = VmCenter.GetVm<VmApplyChannel>();
        vm.UpdateWaitVm();
        var info = await WebUtil.Instance.RequestPost<InfoBase>("tribute/apply_channel", "");
        switch (info.code)
        {
            // On success the friendship view's upgrade button and click flag are disabled, and its
            // channel state text is changed to a fixed pending label.
            case 1:
                vm.UpdateDoneVm();
                //更新按钮状态
                var vmFship = VmCenter.GetVm<VmFriendship>();
                vmFship.BtnUpChanel.Interactable.Value = false;
                vmFship.IsCanClick.Value = false;
                vmFship.TxtChannelState.Value = "申请中";
                break;
            default:
                vm.UpdateFailVm(info.msg);
                break;
        }
    }
    /// <summary>
    /// Reports jewels, then syncs booth, coin and prosperity data silently after a delay.
    /// </summary>
    public async void Reprot()
    {
        DataMng.mUserData.ReportJewel();
        var param = new ParamTiny();
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        var booth = "";
        // Builds the same six-booth summary as the draw methods, with the trailing "|" removed
        // afterwards.
        for (var i = 0; i < 6; i++)
        {
            var number = DataMng.Instance.ListBooth[i].id;
            var level = DataMng.Instance.ListBooth[i].level;
            var unlocked = DataMng.Instance.ListBooth[i].status ? 1 : 0;
            booth += $"{number}:{level}:{unlocked}|";
        }

        booth = booth.Remove(booth.Length - 1);
        param.other_booth = booth;
        // Coin and prosperity are captured before the 3-second delay, so changes made during the
        // wait are not included in the posted body.
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;
        await Task.Delay(3000);
        await WebUtil.PostSlience<InfoTiny>("report/user_synchro",param.ToJson());
    }
}
