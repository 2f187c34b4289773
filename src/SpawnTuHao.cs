/*
 * Takes a ManTuHao from the pool, places it at the first position of the first NPC choose point,
 * sends it on from that point and then sets its wait time; Ins is set in Start.
 */
using UnityEngine;
using CL;

public class SpawnTuHao : MonoBehaviour
{
    public static SpawnTuHao Ins;
    public Pool MyPool;
    void Start()
    {
        Ins = this;
    }

    public void GetOne(float timeWait)
    {
        ChoosePoint yPointPosStart = ChooseMng.Ins.mLisSelPosNPC[0];
        Vector3 yPosStart = yPointPosStart.LisPos[0];
        Transform tranMan = MyPool.GetPrefab();
        tranMan.position = yPosStart;
        tranMan.GetComponent<ManTuHao>().SetNextPos(yPointPosStart);
        tranMan.GetComponent<ManTuHao>().TimeWait = timeWait;      
    }
}
