/*
 * Spawns ManWaiMai couriers from a pool. GetOneWaiMai picks a rented booth through
 * ShopMng.RollShopIndex, or booth 0 while the guide runs. It then starts the courier at the first
 * point of that booth's ChooseMng list and makes the matching path call. GetOnNewHand sends one
 * courier to booth 2 along the guide route with an unbounded wait.
 */
using UnityEngine;
using CL;
using System.Collections.Generic;

public class SpawnWaiMai : MonoBehaviour
{
    public static SpawnWaiMai Ins;
    //引用
    public Pool MyPool;
    public GameObject mPrefab;

    public float TimeCur = 0;
    public float Speed = 30f;
    public Transform[] TranStart;
    List<Vector3> PosStart = new List<Vector3>();
    public int SumTourist = 0;
    void Start()
    {
        Ins = this;
    }
    //---以下是新手外卖---
    public void GetOnNewHand()
    {
        int shopIndex = 2;
        ChoosePoint yPointPosStart = null;
        Transform tranMan = MyPool.GetPrefab();
        tranMan.GetComponent<ManWaiMai>().SetPathByShop(shopIndex);
        tranMan.GetComponent<ManWaiMai>().TimeWait = float.MaxValue;
        yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMaiNewHand[0];
        tranMan.position = yPointPosStart.LisPos[0];
        tranMan.GetComponent<ManWaiMai>().SetPathShop02(yPointPosStart);
        // Only this guide spawn sets DataMng.HasNPC.
        DataMng.HasNPC = true;
    }
    public void GetOneWaiMai(float waittime)
    {
        // With no rented booth this is -1 outside the guide. Case -1 falls to default, so the
        // courier keeps its pooled position and gets only SetPathByShop(-1), with no start path.
        int shopIndex = QFramework.MonoSingleton<ShopMng>.Instance.RollShopIndex();
        // During the guide (StepCurNovice below int.MaxValue) every courier goes to booth 0.
        if (DataMng.mUserData.StepCurNovice < int.MaxValue)
        {
            shopIndex = 0;
        }
        ChoosePoint yPointPosStart = null;
        Transform tranMan = MyPool.GetPrefab();
        tranMan.GetComponent<ManWaiMai>().SetPathByShop(shopIndex);
        tranMan.GetComponent<ManWaiMai>().TimeWait = waittime;
        switch (shopIndex)
        {
            case 0:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai00[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop00(yPointPosStart);
                break;
            case 1:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai01[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop01(yPointPosStart);
                break;
            case 2:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai02[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop02(yPointPosStart);
                break;
            case 3:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai03[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop03(yPointPosStart);
                break;
            case 4:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai04[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop04(yPointPosStart);
                break;
            case 5:
                yPointPosStart = ChooseMng.Ins.mLisSelPosWaiMai05[0];
                tranMan.position = yPointPosStart.LisPos[0];
                tranMan.GetComponent<ManWaiMai>().SetPathShop05(yPointPosStart);
                break;
            default:
                break;
        }
    }
}
