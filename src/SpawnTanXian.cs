/*
 * Takes a ManTanXian from the pool, places it at the first position of the first NPC choose point
 * and sends it on from there, setting TimeWait after SetNextPos; Ins is set in Start.
 */
using UnityEngine;
using CL;

public class SpawnTanXian : MonoBehaviour
{
    public static SpawnTanXian Ins;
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

        tranMan.GetComponent<ManTanXian>().SetNextPos(PointPosStart);
        tranMan.GetComponent<ManTanXian>().TimeWait = timeWait;        
    }
}
