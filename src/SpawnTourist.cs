/*
 * Spawns tourists from a pool near TranStart, each offset up to 0.5 up or down. FixedUpdate does
 * nothing until the guide step passes 2 and a booth has opened (IsShopOpen). It then spends one
 * CountAi per interval and saves after each one. Once CountAi reaches zero, it opens the watch-ads
 * dialog every time_deta_noman seconds instead. A name passed to GetOne marks the tourist IsAdd,
 * which ShopBase uses for the leaflet income multiplier.
 */
using System;
using UnityEngine;
using CL;
using QFramework;
using QFramework.Example;

public class SpawnTourist : MonoBehaviour
{
    public static SpawnTourist Ins;
    //计算
    public static bool IsShopOpen = false;
    //引用
    public PoolMultiple MyPool;
    public GameObject[] PrefabTourist;

    public Transform Root;
    public float TimeCur = 0;
    private Vector3 PosStart;
    public Transform TranStart;
    public int SumTourist = 0;
    public long TimeSpawn = 0;
    private bool IsGetMan = false;

    void Start()
    {
        Ins = this;
        PosStart = TranStart.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        if (2 >= DataMng.mUserData.StepCurNovice)
        {
            return;
        }

        if (IsShopOpen == false)
        {
            return;
        }

        TimeCur += UnityEngine.Time.deltaTime;
        //begin
        if (DataMng.mUserData.CountAi > 0)
        {
            // The interval is add_time_num tenths of a second, so add_time_num 30 spawns one
            // tourist every 3 seconds.
            if (TimeCur * 10f > DataMng.mGlobalParams.data.add_time_num)
            {
                TimeCur = 0;
                DataMng.mUserData.CountAi--;
                DataMng.SaveData();
                GetOne();
            }
        }
        else
        {
            if (TimeCur > DataMng.mGlobalParams.data.time_deta_noman)
            {
                TimeCur = 0;
                VmCenter.GetVm<VmDlgWatchAdsForAi>().ShowUi();
            }
        }
    }

    //获得人
    public void GetOne(string name = null)
    {
        //象限
        Vector3 po = PosStart + new Vector3(0, UnityEngine.Random.Range(-0.5f, 0.5f), 0);
        Transform trans = MyPool.GetPrefab();
        trans.position = po;
        MoveBase move = trans.GetComponent<MoveBase>();
        move.IsAdd = name != null;
        move.SetDragon(name);
        move.SetPathStart(ChooseMng.Ins.mLisChoosePoint[0]);
    }

    public void GetOneOnNewHand()
    {
        Vector3 po = PosStart + new Vector3(0, UnityEngine.Random.Range(-0.5f, 0.5f), 0);
        Transform trans = MyPool.GetPrefab();
        trans.position = po;
        MoveBase move = trans.GetComponent<MoveBase>();
        move.IsAdd = false;
        move.SetDragon(null);
        // The guide tourist skips walking: it is placed on booth 0's first seat and seated through
        // ManStepIn, which seats nobody while booth 0 is unrented.
        move.transform.localPosition = QFramework.MonoSingleton<ShopMng>.Instance.mShops[0].mLisSite[0].Pos;
        QFramework.MonoSingleton<ShopMng>.Instance.mShops[0].ManStepIn(move);
    }

    private async void GetMan()
    {
        // IsGetMan blocks overlapping requests and is cleared only when the response reports
        // success.
        if (IsGetMan)
        {
            return;
        }

        IsGetMan = true;
        InfoTiny info = await WebUtil.ReqPost<InfoTiny>("index/ridership");
        if (info.success)
        {
            SumTourist = info.data.customer;
            IsGetMan = false;
        }
    }
}
