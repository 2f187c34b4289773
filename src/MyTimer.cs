/*
 * Singleton component that starts a one-second tick in Awake. Each tick calls the handlers on
 * DelPerSec, advances the DataMng leaflet and user power timers, and saves user data. Two
 * self-rescheduling chains run beside it, one rolling a booth talk and one showing a customer
 * talk, with delays read from the global parameters.
 */
using System;
using UnityEngine;
using QFramework;

/** <summary> Class <c> MyTimer</c> 延时Call方法</summary>*/
public class MyTimer : MonoSingleton<MyTimer>
{
    const string NameTimerPerSec = "TimerPerSec";
    public Action DelPerSec;

    public float UserPowerForSub;
    public long TimeCDCollect = long.MaxValue;// 剩余时间
    public long TimeBoothUp = long.MaxValue;// 剩余时间
    public long TimeSubPower = long.MaxValue;// 剩余时间
    public long TimeSendLeafet = long.MaxValue;// 剩余时间
    MyTimer()
    {

    }
    void Awake()
    {

        // The string must match the TimerPerSec method name, and the first tick runs immediately.
        InvokeRepeating(NameTimerPerSec, 0, 1f);
    }

    void TimerPerSec()
    {

        if (DelPerSec.IsNotNull())
        {
            DelPerSec();
        }
        var UTime = CLMath.GetUnixTime();

        MonoSingleton<DataMng>.Instance.DelTimerLeaflet();
        MonoSingleton<DataMng>.Instance.DelTimerUserPower();
        UserDataMgr.DoSaveData();
    }
    public void StartCdLeaflet()
    {
        // Each call adds another subscription, so two calls run the handler twice per tick until
        // it is removed twice.
        DelPerSec += OnPerSecLeaflet;
    }
    //结束发传单冷却
    public void EndCdLeaflet()
    {
 
        DelPerSec -= OnPerSecLeaflet;
    }
    public void OnPerSecLeaflet()
    {
    }
    public void SetNextTime2SubUserPower()
    {
        TimeSubPower = CLMath.GetUnixTime() + 1;
    }
    public void SetTalkOnBooth()
    {
        Invoke("TalkOnBooth", DataMng.mGlobalParams.data.GetTimeBoothTalk());
    }
    void TalkOnBooth()
    {
        // The next call is scheduled before the work below, so the chain goes on even if that work
        // throws. Calling SetTalkOnBooth again starts a second chain.
        Invoke("TalkOnBooth", DataMng.mGlobalParams.data.GetTimeBoothTalk());
        var i = MonoSingleton<ShopMng>.Instance.RollShopIndex();
        // A negative index means no shop was picked.
        if (i >= 0 && MonoSingleton<ShopMng>.Instance.mShops[i].mItemTanFan.IsNotNull())
        {
            MonoSingleton<ShopMng>.Instance.mShops[i].mItemTanFan.GetOne();
        }
    }
    public void SetTalkOnAi()
    {
        Invoke("TalkOnAi", DataMng.mGlobalParams.data.GetTimeCustomerTalk());
    }
    void TalkOnAi()
    {
        // Rescheduled first, as in TalkOnBooth, so repeated SetTalkOnAi calls run parallel chains.
        Invoke("TalkOnAi", DataMng.mGlobalParams.data.GetTimeCustomerTalk());
        UIKit.GetPanel<QFramework.Example.UiGameEffect>().GetOneTalkOnAi().GetOne();
    }
}
