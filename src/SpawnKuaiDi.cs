/*
 * Takes a ManKuaiDi from the pool, places it at the first position of the first NPC choose point,
 * gives it its wait time and sends it on from that point; Ins is set in Start.
 */
using UnityEngine;
using CL;

public class SpawnKuaiDi : MonoBehaviour
{
    public static SpawnKuaiDi Ins;
    public Pool MyPool;
    void Start()
    {
        Ins = this;
    }

    public void GetOne(float timeWait)
    {
        ChoosePoint PointPosStart = ChooseMng.Ins.mLisSelPosNPC[0];
        Vector3 PosStart = PointPosStart.LisPos[0];
        Transform tranMan = MyPool.GetPrefab();
        tranMan.position = PosStart;
        tranMan.GetComponent<ManKuaiDi>().TimeWait = timeWait;
        tranMan.GetComponent<ManKuaiDi>().SetNextPos(PointPosStart);
    }
}
