/*
 * Takes a ManXueZhe from the pool, places it at the first position of the first NPC choose point
 * and starts it there through SetSrartPos before setting its wait time; Ins is set in Start.
 */
using UnityEngine;
using CL;

public class SpawnXueZhe : MonoBehaviour
{
    public static SpawnXueZhe Ins;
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

        tranMan.GetComponent<ManXueZhe>().SetSrartPos(PointPosStart);
        tranMan.GetComponent<ManXueZhe>().TimeWait = timeWait;        
    }
}
