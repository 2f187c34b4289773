/*
 * Persistent singleton that handles the WeChat login handshake, composes and shares an image to
 * WeChat, and calls into the Android activity to download a new package. RunInitInBg subscribes
 * OnEventWechatLogin to EventWechatLogin and registers the app with WeChat through BridgeAndroid.
 * The handler posts the login code to the server and stores the returned id and token in DataMng,
 * WebUtil and the local database. It then sends an EventProcedure that moves the procedure machine
 * to PdLoading. AsyncSceneMap is shared state: PdLoading stores its Map scene load here and later
 * releases its activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using Newtonsoft.Json;
using QF;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class GameMng : MonoSingleton<GameMng>
{
    private const string nextSceneName = "AppStart";
    public AsyncOperation AsyncSceneMap;
    private GameMng() { }
    private long NumTest = 0;
    private int roll = 1;
    private void Awake()
    {
        // Keeps the manager alive when scenes are replaced, so the singleton survives scene
        // changes.
        DontDestroyOnLoad(this);
        StartCoroutine("RunInitInBg");
    }

    private IEnumerator LoadScene()
    {
        //开始异步加载场景
        var op = SceneManager.LoadSceneAsync(nextSceneName);
        op.allowSceneActivation = false;
        while (op.progress < 1.0f)
        {
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
        yield return 0;
    }
    private void RunInitInBg()
    {
        TypeEventSystem.Register<EventWechatLogin>(OnEventWechatLogin);
        BridgeAndroid.Instance.RegisterAppWechat();
    }
    public async void OnEventWechatLogin(EventWechatLogin ea)
    {
        // The doubled braces escape literal JSON braces for string.Format. client_type is always
        // sent as 0, and the other values come from the device and the channel id.
        var sendJson = string.Format(
            "{{\"code\":\"{0}\",\"client_type\":{1},\"phone_model\":\"{2}\",\"sys_version\":\"{3}\",\"channel_id\":\"{4}\"}}",
            ea.code, 0, SystemInfo.deviceModel, SystemInfo.operatingSystem, DataMng.Instance.CHANNEL_ID);
        // Logs only whether a code arrived, shown as "***", never the code itself.
        Debug.Log("code:::::::::::::" + (string.IsNullOrEmpty(ea.code) ? "" : "***"));
        Debug.Log("channelid::::::"+DataMng.Instance.CHANNEL_ID);
       
        var data = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/wechat_register", sendJson);
        Debug.Log(data);
        // A code of 1 is treated as success. Any other value re-enables the login button so the
        // user can try again.
        if (1 == data.code)
        {
            // The stored record is read first so that only the id and token are replaced, and the
            // rest of the saved fields are kept when it is saved again.
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = data.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = data.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);
            WebUtil.user_token = data.data.userinfo.user_token;
            DataMng.UserID = data.data.userinfo.user_id.ToString();
            DataMng.SetUserId(data.data.userinfo.user_id);
            // Sending EventProcedure lets whichever MyProcedure is active switch the machine to
            // PdLoading. The login panel is hidden after that.
            TypeEventSystem.Send(new EventProcedure() { Procedure = typeof(PdLoading) });
            UIKit.HidePanel<UiLogin>();
            UiCenter.Instance.ReqTDFKInfo();
        }
        else
        {
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        }
    }

    private void Update()
    {
        // Key A works out the coins needed to finish the current block of 100 prosperity levels.
        // The cost per level rises linearly by add_speed from coin, so the total is an arithmetic
        // series summed as (first + last) * count / 2. Example: Prosperity 250, add_speed 10 and
        // coin 100 give first 600, last 1090, 50 terms and a total of 42250. If the user's coin
        // covers it, the guide hand is shown.
        if (Input.GetKeyDown(KeyCode.A))
        {
            var item = DataMng.Instance.HomeIndex.data.prosperity[0];
            var startPrise = (long)(DataMng.mUserData.Prosperity % 100) * item.add_speed + item.coin;
            Debug.LogError("当前花费" + startPrise);
            var endPrise = (long)99 * item.add_speed + item.coin;
            Debug.LogError("最大花费" + endPrise);
            Debug.LogError("项数" + (100 - DataMng.mUserData.Prosperity % 100));
            var curPrise = (startPrise + endPrise) * (100 - (DataMng.mUserData.Prosperity % 100)) / 2;
            Debug.LogError("升级花费" + DataMng.Instance.Coin2Str((ulong)curPrise));
            if (curPrise <= DataMng.mUserData.Coin)
            {
                VmCenter.GetVm<VmNewGameMain>().GoHand.Value = true;
            }
        }

        // Keys B, C and F show individual new-guide steps. H shows the takeout reward popup with
        // the coin count of NPC reward 1.
        if (Input.GetKeyDown(KeyCode.B))
        {
            VmCenter.GetVm<VmNewGuide>().ShowStep02();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            VmCenter.GetVm<VmNewGuide>().ShowStep03();
        }
        Input.GetKeyDown(KeyCode.D);
        Input.GetKeyDown(KeyCode.E);
        if (Input.GetKeyDown(KeyCode.F))
        {
            VmCenter.GetVm<VmNewGuide>().ShowStep06();
        }
        Input.GetKeyDown(KeyCode.G);
        if (Input.GetKeyDown(KeyCode.H))
        {
            var coin = DataMng.Instance.HomeIndex.GetNpcReward(1).num;
            VmCenter.GetVm<VmTakeoutGet>().ShowTakeoutGet(coin, "");
        }
        
        Input.GetKeyDown(KeyCode.I);
        }

    public async void TestAsync()
    {
        await WebUtil.ReqPost<InfoInitParams>("index/initParams","");
    }

    public Texture2D TestMan;
    
    public void OnDebug(string id)
    {
        Debug.Log("OnDebug " + id);
    }

    public void OnOpenEnd()
    {
        Debug.Log("OnOpenEnd");
    }

    public async void WxShareImg(IBtn btn, int scene,string url)
    {
        Debug.Log("BtnWxFriend");
        // The share image is assembled from three downloaded textures: the background at url, the
        // QR code of the user's share link and the user's head image.
        var main = await ResManager.Instance.GetTxt2DByUrl(url);
            var qr = await ResManager.Instance.GetTxt2DByUrl(ModelUser.Instance.MyShareLink);
            var img = await ResManager.Instance.GetTxt2DByUrl(ModelUser.Instance.UserHeadImg);
            //处理二维码位置
            var startX = 260;
            var wirdthV = 80;
            var startY = -700;
            var heightV = 80;
            // The QR code is pasted into an 80 by 80 block by nearest-pixel sampling. Each target
            // pixel maps to source x = (i - startX) * qr.width / 80 with integer division, so for
            // a 400 pixel wide QR, i = 300 reads source column 200.
            for (int i = startX; i < startX + wirdthV; i++)
            {
                for (int j = startY; j < startY + heightV; j++)
                {
                    main.SetPixel(i, j, qr.GetPixel((i - startX) * qr.width / wirdthV, (j - startY) * qr.height / heightV));
                }
            }
            //处理头像位置
            startX = 30;
                wirdthV = 80;
                startY = -702;
                heightV = 80;
            // The head image is sampled the same way into an 80 by 80 block further left and two
            // rows lower.
            for (int i = startX; i < startX + wirdthV; i++)
            {
                for (int j = startY; j < startY + heightV; j++)
                {
                    main.SetPixel(i, j, img.GetPixel((i - startX) * img.width / wirdthV, (j - startY) * img.height / heightV));
                }
            }
            // The button is re-enabled before branching, so it is usable again in both the save
            // and the share paths.
            btn.SetEnable(true);
            // Scene 2 saves the composed image to the device instead of sharing it, and returns
            // without making a thumbnail.
            if (scene == 2)
            {
                NativeCall.SavePhoto(main);
                return;
            }

            // Other scene values share through WeChat with the full image and a thumbnail at one
            // sixteenth of each side, both encoded as JPG. For example, a 720 by 1280 image gets a
            // 45 by 80 thumbnail.
            var mThumbTexture = CL.MonoSingleton<ResManager>.Instance.ScaleTexture(main, main.width / 16, main.height / 16);
            MonoSingleton<BridgeAndroid>.Instance.WeChatShare_Image(scene, main.EncodeToJPG(), mThumbTexture.EncodeToJPG());
    }
    
    public void DownloadNewVersion()
    {
        // Goes through the Android Java bridge to call downLoadApk on the current Unity activity,
        // passing the persistent data path and the server's is_update_apk value.
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("downLoadApk", Application.persistentDataPath,DataMng.mGlobalParams.data.is_update_apk);
    }

    public void UpdateDownloadUpdate(string progress)
    {
        // float.Parse uses the current culture and throws on text that is not a number. The parsed
        // value goes straight into the forced-update view's progress.
        float progressr = float.Parse(progress); 
       
            VmCenter.GetVm<VmMustUpdate>().Progress.Value =progressr;

    }

    private void OnDestroy()
    {
    }
}
