/*
 * Routes a character through a chain of waypoint nodes. At Start, each node records its children's
 * world positions. GuideTheWay sends the character to one of those positions at random. On
 * arrival, a callback keyed on the node number sets the character's sort order, may roll for a
 * shop to take it in, and otherwise hands it to the next node in ChooseMng. Nodes 9 and 10 end the
 * chain with player control.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class ChoosePoint : MonoBehaviour
{

    /// <summary>
    /// Number that the arrival callback switches on; GuideTheWay copies it onto the character as
    /// ChoosePointPrevious.
    /// </summary>
    public int Index;
    /// <summary>
    /// Candidate arrival points, filled in Start; GuideTheWay indexes into it, so it needs at least
    /// one entry.
    /// </summary>
    public List<Vector3 > LisPos;
	// Use this for initialization
	void Start ()
    {
        // Positions are world-space and read once, so moving children later does not change the
        // targets.
        for (int i = 0; i < transform.childCount;i++)
        {
            LisPos.Add(transform.GetChild(i).position);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    //引路
    public void GuideTheWay(MoveBase man)
    {
        // Stored before the move because the callback reads it only when the move completes.
        man.ChoosePointPrevious =Index;
        // Passed to SetMovePos and run once the character reaches the chosen position.
        TweenCallback func = delegate ()
        {
            // Stays false when no shop roll happens or the shop refuses, which sends the character
            // on to another node.
            bool canFind = false;
            switch (man.ChoosePointPrevious)
            {
                case 0:
                    // Node 0 forwards straight to node 1, with no roll or sort-order change.
                    ChooseMng.Ins.mLisChoosePoint[1].GuideTheWay(man);
                    break;
                case 1:
                    man.SetSortOrder(101);
                    if (CLMath.RollIn100() < 1000)
                    {
                        canFind = ShopMng.Instance.mShops[0].ManStepIn(man);
                    }
                    if(!canFind)
                    {
                        int id = (int)CLMath.RollOne(2, 3);
                        ChooseMng.Ins.mLisChoosePoint[id].GuideTheWay(man);
                    }
                    break;
                case 2:
                    man.SetSortOrder(201);
                    if (CLMath.RollIn100() < 25)
                    {
                        canFind = ShopMng.Instance.mShops[1].ManStepIn(man);
                    }
                     if (!canFind)
                    {
                        ChooseMng.Ins.mLisChoosePoint[4].GuideTheWay(man);
                    }
                    break;
                case 3:
                    man.SetSortOrder(201);
                    ChooseMng.Ins.mLisChoosePoint[4].GuideTheWay(man);
                    break;
                case 4:
                    man.SetSortOrder(301);
                    if (CLMath.RollIn100() < 25)
                    {
                        canFind = ShopMng.Instance.mShops[2].ManStepIn(man);
                    }
                     if (!canFind)
                    {
                        int id = (int)CLMath.RollOne(5, 8);
                        ChooseMng.Ins.mLisChoosePoint[id].GuideTheWay(man);
                    }
                    break;
                case 5:
                    man.SetSortOrder(401);
                       if (CLMath.RollIn100() < 25)
                    {
                        canFind = ShopMng.Instance.mShops[3].ManStepIn(man);
                    }
                     if (!canFind)
                    {
                        ChooseMng.Ins.mLisChoosePoint[7].GuideTheWay(man);
                    }
                    break;
                case 6:
                    man.SetSortOrder(601);
                           if (CLMath.RollIn100() < 25)
                    {
                        canFind = ShopMng.Instance.mShops[5].ManStepIn(man);
                    }
                     if (!canFind)
                    {
                        ChooseMng.Ins.mLisChoosePoint[9].GuideTheWay(man);
                    }
                    break;
                case 7:
                    man.SetSortOrder(501);
                       if (CLMath.RollIn100() < 25)
                    {
                        canFind = ShopMng.Instance.mShops[4].ManStepIn(man);
                    }
                     if (!canFind)
                    {
                        int id = (int)CLMath.RollOne(6, 10);
                        ChooseMng.Ins.mLisChoosePoint[id].GuideTheWay(man);
                    }
                    break;
                case 8:
                    man.SetSortOrder(301);
                    ChooseMng.Ins.mLisChoosePoint[7].GuideTheWay(man);
                    break;
                case 9:
                    man.SetSortOrder(601);
                    // The chain stops here: no further GuideTheWay call is made for this
                    // character.
                    man.MoveType = MoveTypeEnum.PlayerControl;
                    break;
                case 10:
                    man.SetSortOrder(601);
                    man.MoveType = MoveTypeEnum.PlayerControl;
                    break;

            }
        };
        // The int overload of Random.Range excludes its maximum, so with three children the index
        // is 0, 1 or 2.
        int index = Random.Range(0, LisPos.Count);
        man.SetMovePos(func, LisPos[index]);
    }
}
