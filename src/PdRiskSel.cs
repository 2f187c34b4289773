/*
 * Runs one card-draw round as two procedure states, each driven by a per-frame step counter.
 * PdRiskSelOne draws a weighted random reward from the current level's configuration for the card
 * in the static mItemSel. It writes the remaining rewards onto the other cards, flips the chosen
 * card, credits its reward and starts a panel animation. PdRiskSelAfter then flips the other cards
 * and either ends the run or moves to the next level, emptying the shared ListIndex and ListSel
 * pools. Each class idles on some steps (3 in PdRiskSelOne, 4 and 6 in PdRiskSelAfter), so outside
 * code must advance the public static StepCur to continue.
 */
using GameFramework;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using UnityEngine;
using YooAsset;
public class PdRiskSelAfter : MyProcedure
{
    /// <summary>
    /// Public and static so other code can move this state past the steps it only waits on.
    /// </summary>
    static public int StepCur = 0;
    float TimeWaitCur = 0;
    float TimeWaitMax = 0.5f;

    float RoateCur = 0;
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);

        StepCur = 0;
        RoateCur = 0;

        // Each card moves up one Step stage, 0 to 1 and 1 to 2; the else-if keeps a card just
        // raised from 0 from also reaching 2 in the same pass.
        foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
        {
            if (item.Step == 0)
            {
                item.Step = 1;
            }
            else if (item.Step == 1)
            {
                item.Step = 2;
            }
        }
    }
    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds, float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
        if (StepCur == 0)
        {
            // Turns by PdRiskSelOne.Speed per frame; at 15 that takes 13 frames, since exactly
            // -180 is not below -180, and the last value written is -195.
            RoateCur -= PdRiskSelOne.Speed;
            if (RoateCur < -180)
            {
                TimeWaitCur = 0;
                StepCur = 1;
            }
            foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
            {
                // Only cards that were Step 0 on entry, now 1, are turned.
                if (1 == item.Step)
                {
                    Vector3 vec3 = item.Vec3;
                    vec3.y = RoateCur;
                    item.Vec3 = vec3;
                }
            }
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard,false);
        }
        else if (1 == StepCur)
        {
            // Accumulates real elapsed time, and after more than 0.5 s jumps straight to step 4,
            // so steps 2 and 3 are never passed on this path.
            TimeWaitCur += realElapseSeconds;
            if (TimeWaitCur > TimeWaitMax)
            {
                StepCur = 4;
                // On the last level the reward panel opens instead of the draw view sliding out;
                // either way step 4 then waits for outside code to set step 5.
                if (MonoSingleton<DataMng>.Instance.mExlporeLvCur >= MonoSingleton<DataMng>.Instance.mExlporeLvMax)
                {
                    UIKit.OpenPanel<UiExlporeGetReward>(UILevel.PopUI);
                    VmCenter.GetVm < VmExlporeGetReward>().ShowExlporeExit();
                }
                else
                {
                    UIKit.GetPanel<UiExlporeDrawView>().MoveOut();
                }
                
            }
        }
        else if (2 == StepCur)
        {
            // Turns every card whatever its Step, through a full -360 before moving on.
            RoateCur -= PdRiskSelOne.Speed;
            if (RoateCur < -360)
            {
                StepCur = 3;
            }
            foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
            {
                Vector3 vec3 = item.Vec3;
                vec3.y = RoateCur;
                item.Vec3 = vec3;
            }
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard, false);
        }
        else if (3 == StepCur)
        {
            StepCur++;
            UIKit.GetPanel<UiExlporeDrawView>().MoveOut();
        }
        else if (5 == StepCur)
        {
            // Moves to the next level and empties both static pools so the next draw in
            // PdRiskSelOne can pick from every configured entry again; step 6 then waits for
            // outside code to set 7.
            StepCur++;
            MonoSingleton<DataMng>.Instance.mExlporeLvCur++;
            PdRiskSelOne.ListIndex.Clear();
            PdRiskSelOne.ListSel.Clear();
            Singleton<UiCenter>.Instance.ShowExlporeDrawView();
            UIKit.GetPanel<UiExlporeDrawView>().ShowIn();
        }
        else if (7 == StepCur)
        {
            ChangeState(mProcedureOwner, typeof(PdRiskIdle));
        }
    }
}
public class PdRiskSelOne : MyProcedure
{
    static public int StepCur = 0;
    float TimeWaitCur = 0;
    float TimeWaitMax = 0.5f;

    float RoateCur = 0;
    /// <summary>
    /// Degrees turned per frame, shared with PdRiskSelAfter.
    /// </summary>
    static public float Speed = 15;
    /// <summary>
    /// Configuration indices already drawn on this level; they are left out of the weighted draw.
    /// </summary>
    static public List<int> ListIndex = new List<int>();
    /// <summary>
    /// Card indices already revealed on this level; those cards keep their reward when the others
    /// are refilled.
    /// </summary>
    static public List<int> ListSel = new List<int>();
    /// <summary>
    /// Must be set before this state is entered, because OnEnter reads it at once through
    /// GetReward.
    /// </summary>
    static public ItemExlpore mItemSel;
    static public VmItemExporeCard mVmItemSel;
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        // int.MinValue matches no branch in OnUpdate, so nothing animates until GetReward finishes
        // its synchronous part and sets step 0.
        StepCur = int.MinValue;
        RoateCur = 0;
        GetReward();
    }
    async private void GetReward()
    {
        foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
        {
            item.CanTouch = false;
        }
        Debug.LogError(ListIndex.ToJson() + "=" + ListSel.ToJson());
        // Levels count from 1, so level 1 reads entry 0 of explore_data.list.
        int lv = MonoSingleton<DataMng>.Instance.mExlporeLvCur - 1;
        List<CfgCard> listkey = MonoSingleton<DataMng>.Instance.HomeIndex.data.explore_data.list[lv].list;
        int CountLv = 0;
        // Each undrawn entry's lv is its weight. Example: weights 1, 3, 2 give CountLv 6, the
        // integer Random.Range returns 0 to 5, and running sums 1, 4, 6 make a roll of 2 pick
        // entry 1, the first sum above the roll.
        for (int i = 0; i < listkey.Count; i++)
        {
            if (!ListIndex.Contains(i))
            {
                CountLv += listkey[i].lv;
            }
        }
        int RandSelIndex = UnityEngine.Random.Range(0, CountLv);
        int allNum = 0;
        for (int i = 0; i < listkey.Count; i++)
        {
            if (!ListIndex.Contains(i))
            {
                allNum += listkey[i].lv;
                if (RandSelIndex < allNum)
                {
                    ListIndex.Add(i);
                    mItemSel.type = listkey[i].type;
                    mItemSel.number = listkey[i].number;
                    // Written to both mItemSel and its slot in mListItemCard so the redraw shows
                    // the drawn reward.
                    MonoSingleton<DataMng>.Instance.mListItemCard[mItemSel.index].type = listkey[i].type;
                    MonoSingleton<DataMng>.Instance.mListItemCard[mItemSel.index].number = listkey[i].number;
                    break;
                }
            }
        }
        ListSel.Add(mItemSel.index);

        List<int> listIndexTmp = new List<int>();
        // Fills each unrevealed card with the remaining entries in configuration order, one entry
        // per card through listIndexTmp; once entries run out, later cards keep their previous
        // values.
        for (int i = 0; i < MonoSingleton<DataMng>.Instance.mListItemCard.Count; i++)
        {
            if (!ListSel.Contains(i))
            {
                for (int U = 0; U < listkey.Count; U++)
                {
                    if (!ListIndex.Contains(U)&&!listIndexTmp.Contains(U))
                    {
                        listIndexTmp.Add(U);
                        MonoSingleton<DataMng>.Instance.mListItemCard[i].type = listkey[U].type;
                        MonoSingleton<DataMng>.Instance.mListItemCard[i].number = listkey[U].number;
                        break;
                    }
                }
            }
        }

        Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard, false);

        // Set before the await so the flip starts at once; the report is sent only on level 1 and
        // its result is not used.
        StepCur = 0;

        if (MonoSingleton<DataMng>.Instance.mExlporeLvCur==1)
        {
            await WebUtil.PostSlience<InfoBase>("report/exploreup", "");
        }
        
    }
    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds, float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
        if (StepCur == 0)
        {
            // Only the selected card turns, taking the same 13 frames as in PdRiskSelAfter.
            RoateCur -= Speed;
            if (RoateCur < -180)
            {
                TimeWaitCur = 0;
                StepCur = 1;
            }
            Vector3 vec3 = mItemSel.Vec3;
            vec3.y = RoateCur;
            mItemSel.Vec3 = vec3;
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard, false);
        }
        else if (1 == StepCur)
        {
            // The flag is set again on every frame of the wait; a type not listed here sets no
            // flag.
            if (mItemSel.type == "coin")
            {
                mVmItemSel.GoCoin.Value = true;
            }
            else if (mItemSel.type == "diamond")
            {
                mVmItemSel.GoDiamond.Value = true;
            }
            else if (mItemSel.type == "prosperity")
            {
                mVmItemSel.GoProsperity.Value = true;
            }
            else if (mItemSel.type == "bomb")
            {
                mVmItemSel.GoBomb.Value = true;
            }

            TimeWaitCur += realElapseSeconds;
            if (TimeWaitCur > TimeWaitMax)
            {
                // Totals are credited once, when the wait ends, and a bomb adds nothing; every
                // branch ends at step 2.
                if (mItemSel.type == "coin")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeCoin += mItemSel.number;
                }
                else if (mItemSel.type == "diamond")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeDiamond += (long)mItemSel.number;
                }
                else if (mItemSel.type == "prosperity")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeProsperity += (long)mItemSel.number;
                }
                else
                {
                    StepCur = 2;
                }

                StepCur = 2;
            }
        }
        else if (2 == StepCur)
        {
            // Advances first so the move call runs only once, after which step 3 waits for outside
            // code to set 4 or 5; coin, diamond and prosperity pass index+1, and any other type
            // goes to MoveBomb.
            StepCur++;
            if (mItemSel.type == "coin")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveCoin(mItemSel.index+1);
            }
            else if (mItemSel.type == "diamond")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveDiamond(mItemSel.index + 1);
            }
            else if (mItemSel.type == "prosperity")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveProsperity(mItemSel.index + 1);
            }
            else
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveBomb(mVmItemSel);
            }
        }
        else if (4 == StepCur)
        {
            // Step 4 carries the round on into PdRiskSelAfter, while step 5 opens the exit panel
            // for this card and stays in this state.
            StepCur++;
            mItemSel.Step = 2;
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard, false);
            ChangeState(mProcedureOwner, typeof(PdRiskSelAfter));
        }
        else if (5 == StepCur)
        {//展示
            StepCur++;
            mItemSel.Step = 2;
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard, false);
            UIKit.OpenPanel<UiExlporeExit>(UILevel.PopUI);
            VmCenter.GetVm<VmExlporeExit>().ShowExlporeExit(mItemSel.index);
        }
    }
}
