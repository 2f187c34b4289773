/*
 * Holds waypoint lists of ChoosePoint, assigned in the scene, for each kind of walker and shop.
 * Awake publishes the instance through the static Ins, so walkers reach these paths without
 * holding a reference.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class ChooseMng : MonoBehaviour
{
    public static ChooseMng Ins;
    public List<ChoosePoint> mLisChoosePoint;
    public List<ChoosePoint> mLisSelPosKuaiDi;
    public List<ChoosePoint> mLisSelPosXueZhe;
    public List<ChoosePoint> mLisSelPosTanXian;
    public List<ChoosePoint> mLisSelPosFuHao;
    public List<ChoosePoint> mLisSelPosAi;
    public List<ChoosePoint> mLisSelPosAi010;

    public List<ChoosePoint> mLisSelPosShop00;
    public List<ChoosePoint> mLisSelPosShop01;
    public List<ChoosePoint> mLisSelPosAi0100;
    public List<ChoosePoint> mLisSelPosShop03;
    public List<ChoosePoint> mLisSelPosShop04;
    public List<ChoosePoint> mLisSelPosShop05;



    /// <summary>
    /// The path the four Man walkers step through by index. Its order is the walking order, and
    /// their stop index is drawn from 3 up to Count - 5.
    /// </summary>
    public List<ChoosePoint> mLisSelPosNPC;
    public List<ChoosePoint> mLisSelPosWaiMai00;
    public List<ChoosePoint> mLisSelPosWaiMai01;
    public List<ChoosePoint> mLisSelPosWaiMai02;
    public List<ChoosePoint> mLisSelPosWaiMai03;
    public List<ChoosePoint> mLisSelPosWaiMai04;
    public List<ChoosePoint> mLisSelPosWaiMai05;
    public List<ChoosePoint> mLisSelPosWaiMaiNewHand;

    void Awake()
    {
        // If several instances exist, the last one to wake wins. Code that runs before Awake sees
        // null.
        Ins = this;
    }
}
