/*
 * Runs one food booth. UpdateStand turns DataBooth values into limits for eating and waiting
 * seats. InitByItemStand builds the seat list once from mPosSite and switches between the unrented
 * build look and the open stand. ManStepIn puts an arriving MoveBase on the first empty seat.
 * FixedUpdate then admits seated visitors to eat while NumCurEat is under NumMaxEat, pays out
 * coins once a visitor's TimeEatEnd passes, sends the visitor down its exit path and frees the
 * seat. The price, level-up and TanFan UI items are kept over the booth by OnEventFixOnMove.
 */
using System.Collections.Generic;
using CL;
using DG.Tweening;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class ShopBase : MonoBehaviour
{
    /// <summary>
    /// These are inspector defaults only; UpdateStand overwrites both limits from the booth data.
    /// </summary>
    public int NumMaxWait = 4;
    public int NumMaxEat = 4;

    [HideInInspector] public DataBooth mData;

    /// <summary>
    /// Holds free world positions taken from mPosSite in array order; eating seats are dequeued
    /// first, then waiting seats.
    /// </summary>
    public Queue<Vector3> mQuePosAllIdle = new Queue<Vector3>();

    //display 屏幕上的位置
    private UiItemPrice mItemPrice;
    public Transform TranPricePos;
    public Transform TranPosLvUp;
    [HideInInspector] public UiItemGameLvUp mItemLvUp;
    [HideInInspector] public UiItemGameTanFan mItemTanFan;
    //常量
    public long TimeEat = 50;
    /// <summary>
    /// Each flag lets one setup step in InitByItemStand run only once, because the method can be
    /// called again on every data refresh.
    /// </summary>
    private bool InitSite;
    private bool InitBuild;
    private bool InitRent;
    //计算
    public int NumCurWait;
    public int NumCurEat;
    /// <summary>
    /// A seat's index in this list is the value ManStepIn passes to SetMoveSite.
    /// </summary>
    public List<ShopSite> mLisSite = new List<ShopSite>();

    public Transform TranBuild;
    public Transform TranStand;

    public int NumSale; //售出的个数

    //引用
    public Transform[] mPosSite;
    #region //摊位 

    /// <summary>
    /// Caps eating seats at 8, and waiting seats only fill what is left of 8. For example,
    /// reception 6 and wait_num 5 give 6 eating and 2 waiting; reception 10 gives 8 eating and 0
    /// waiting.
    /// </summary>
    public void UpdateStand(DataBooth data)
    {
        mData = data;
        NumMaxEat = mData.reception;
        if (NumMaxEat >= 8)
        {
            NumMaxEat = 8;
        }
        NumMaxWait = mData.wait_num;

        if ((NumMaxEat + NumMaxWait) > 8)
        {
            NumMaxWait = 8 - NumMaxEat;
        }
    }

    public void InitByItemStand(DataBooth data,bool on_enable = false)
    {
        UpdateStand(data);

        // Seats are built only on the first call. Later calls still update NumMaxEat and
        // NumMaxWait, but mLisSite keeps its first size. mPosSite must hold at least NumMaxEat +
        // NumMaxWait entries, or Queue.Dequeue throws.
        if (!InitSite)
        {
            InitSite = true;
            //init map
            foreach (var item in mPosSite)
            {
                mQuePosAllIdle.Enqueue(item.position);
            }
            for (int i = 0; i < NumMaxEat; i++)
            {
                ShopSite data1 = new ShopSite();
                data1.IsPosEat = true;
                data1.Pos = mQuePosAllIdle.Dequeue();
                mLisSite.Add(data1);
            }
            for (int i = 0; i < NumMaxWait; i++)
            {
                ShopSite data1 = new ShopSite();
                data1.IsPosEat = false;
                data1.Pos = mQuePosAllIdle.Dequeue();
                mLisSite.Add(data1);
            }
        }

        // When status is false the unrented build object is shown; when true the open stand is
        // shown.
        TranBuild.gameObject.SetActive(!mData.status);
        TranStand.gameObject.SetActive(mData.status);
        if (TranBuild.gameObject.activeSelf)
        {
            // The rent price label is attached once, after a 2000 delay on TimeUtil, from the
            // UiGameEffect panel.
            if (!InitRent)
            {
                InitRent = true;
                QFramework.MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SetTxtPrice(UIKit.GetPanel<UiGameEffect>().GetOnePrice());
                }, 2000);
            }
        }
        else
        {
            if (!InitBuild)
            {
                InitBuild = true;
                // This static flag is read by SpawnTourist.FixedUpdate, so tourists start spawning
                // once any booth opens.
                SpawnTourist.IsShopOpen = true;
                if (mItemPrice.IsNotNull())
                {
                    mItemPrice.Restore();
                }
                // Booths lower on screen draw in front: y = 2 gives order 4800, and y = -1 gives
                // 5100.
                SetSortOrder((int)(5000f - 100f * transform.position.y));
                // With the collider off, OnMouseDown stops firing for an open booth.
                GetComponent<Collider2D>().enabled = false;
                // The level-up and TanFan items are attached after a 500 delay and then filled
                // from mData.
                QFramework.MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
                {
                    SetShopLvUp();
                    mItemLvUp.SetData(mData);
                    mItemLvUp.SetLv(mData.level);
                    mItemLvUp.SetStar(mData.star_level);
                    SetShopTanFan(UIKit.GetPanel<UiGameEffect>().GetOneTanFan());
                    mItemTanFan.SetData(mData);
                }, 500);
            }
        }
    }

    #endregion

    #region //Mono

    private void Awake()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// The child transforms named "Price" and "PosLvUp" replace whatever the inspector held, and
    /// OnEventFixOnMove places UI items at them.
    /// </summary>
    private void OnEnable()
    {
        TranPricePos = transform.Find("Price");
        TranPosLvUp = transform.Find("PosLvUp");
        TypeEventSystem.Register<EventFixOnMove>(OnEventFixOnMove);
    }

    private void OnDestroy()
    {
        TypeEventSystem.UnRegister<EventFixOnMove>(OnEventFixOnMove);
    }

    private void Update()
    {
    }
    #endregion

    /// <summary>
    /// The check runs after a 50 delay on TimeUtil, and clicks are ignored while UnderUi is active.
    /// With no UI element selected, an unrented booth is hired through WebCenter.ReqBoothHire only
    /// if coins cover the rent, the guide step is past 4 and DataMng.IsBuilding is false. Too few
    /// coins, or another booth still building, shows a toast instead. With a UI element selected,
    /// its name is logged.
    /// </summary>
    private void OnMouseDown()
    {
        QFramework.MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
        {
            if (UnderUi.Ins.gameObject.activeSelf)
            {
                return;
            }
            else if (null == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
            {
                if (!mData.status)
                {
                    if (mData.rent <= DataMng.mUserData.Coin)
                    {
                        if (DataMng.mUserData.StepCurNovice <= 4)
                        {
                            return;
                        }
                        if (DataMng.IsBuilding)
                        {
                            QFramework.Singleton<UiCenter>.Instance.ShowToast("请等待其他摊位建造完成");
                            return;
                        }
                        WebCenter.ReqBoothHire(mData);
                    }
                    else
                    {
                        QFramework.Singleton<UiCenter>.Instance.ShowToast("金币不足");
                    }
                }
            }
            else
            {
                Debug.LogError(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
            }
        }, 50);
    }

    /// <summary>
    /// Each physics step walks every seat, skipping empty seats and visitors still moving to
    /// theirs.
    /// </summary>
    private void FixedUpdate()
    {
        for (int i = 0; i < mLisSite.Count; i++)
        {
            if (mLisSite[i].Man.IsNotNull() && mLisSite[i].Man.IsMovingToSite == false)
            {
                switch (mLisSite[i].Man.ManState)
                {
                    case 1:
                        if (NumCurEat >= NumMaxEat)
                        {
                            // A state 1 visitor that finds all eating slots taken stays on its
                            // seat and is retried next step. Any seat can become an eating seat,
                            // so capacity is counted by NumCurEat rather than by seat kind.
                            continue;
                        }
                        else
                        {
                            NumCurEat += 1;
                            mLisSite[i].IsPosEat = true;
                            mLisSite[i].Man.OnStepInShop01(mData);
                        }
                        break;
                    case 2:
                        //翘奶茶
                        mLisSite[i].Man.HandleOnSpeedAdd();
                        long Tend = CLMath.GetUnixTime(10);

                        mLisSite[i].Man.ShowCDPercent(10L * mData.cooking_seconds, Tend);
                        // Tend is the value TimeEatEnd is compared against. Below guide step 3 it
                        // is forced to 0, so a visitor then finishes only if TimeEatEnd is
                        // negative.
                        if (DataMng.mUserData.StepCurNovice < 3)
                        {
                            Tend = 0;
                        }
                        if (mLisSite[i].Man.TimeEatEnd < Tend)
                        {
                            NumSale++;
                            mLisSite[i].Man.ManState = 3;
                            mLisSite[i].IsPosEat = false;
                            // Income starts at selling_price and is multiplied in turn. A price of
                            // 10 with double_income_set 2 gives 20; a visitor with IsAdd and
                            // leaflet_double 3 then gives 60; under sped-up time with RateAddSpeed
                            // 2 it becomes 120.
                            ulong incomeOne = mData.selling_price;
                            if (QFramework.MonoSingleton<DataMng>.Instance.IsTimeDouble)//国庆双倍
                            {
                                incomeOne = (ulong)(incomeOne * QFramework.MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.double_income_set);
                            }
                            if (mLisSite[i].Man.IsAdd)
                            {
                                incomeOne *= (ulong)(QFramework.MonoSingleton<DataMng>.Instance.HomeIndex.data.leaflet.leaflet_double);
                            }
                            if (Time.timeScale > 1)
                            {
                                incomeOne *= DataMng.mGlobalParams.data.RateAddSpeed;
                            }
                            mLisSite[i].Man.CollectCD(incomeOne.ToString());
                            if (AudioManager.Instance.HasHomePageEffect)
                                AudioManager.Instance.PlaySound(AudioManager.AudioType.GetCoin, 1f, false);
                            QFramework.MonoSingleton<DataMng>.Instance.AddCoin((long)incomeOne);
                            mLisSite[i].Man.IsInShop = false;
                            mLisSite[i].Man.OnStepOutShop();
                            // Booth types 0 to 5 each send the visitor to their own exit point;
                            // any other type sets no exit path.
                            switch (mData.type)
                            {
                                case 0:
                                    mLisSite[i].Man.SetPathShop00(ChooseMng.Ins.mLisSelPosShop00[2]);
                                    break; //霜霜姐
                                case 1:
                                    mLisSite[i].Man.SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[0]);
                                    break; //小艾
                                case 2:
                                    mLisSite[i].Man.SetPathShop02(ChooseMng.Ins.mLisSelPosAi0100[2]);
                                    break; //小零
                                case 3:
                                    mLisSite[i].Man.SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[0]);
                                    break; //小西
                                case 4:
                                    mLisSite[i].Man.SetPathShop04(ChooseMng.Ins.mLisSelPosShop04[2]);
                                    break; //小盘
                                case 5:
                                    mLisSite[i].Man.SetPathShop05(ChooseMng.Ins.mLisSelPosShop05[2]);
                                    break; //胖胖
                            }

                            // Clearing Man frees the seat for ManStepIn, and lowering NumCurEat
                            // lets a waiting visitor be admitted.
                            mLisSite[i].Man = null;
                            NumCurEat--;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    //-----------------------
    public bool ManStepIn(MoveBase man)
    {
        // An unrented booth accepts no one. Otherwise the visitor takes the first empty seat, is
        // reset to state 0 and is told to move to that seat's position. IsInShop is set before the
        // search, so it stays true when every seat is taken and false is returned.
        if (!mData.status)
        {
            return false;
        }
        man.IsInShop = true;
        for (int i = 0; i < mLisSite.Count; i++)
        {
            if (mLisSite[i].Man.IsNull())
            {
                mLisSite[i].Man = man;
                mLisSite[i].Man.ManState = 0;
                mLisSite[i].Man.ManInSite = int.MaxValue;
                mLisSite[i].Man.SetMoveSite(i, new Vector3[] { mLisSite[i].Pos });
                return true;
            }
        }
        return false;
    }
    //------------------------------------------
    public void SetTxtPrice(UiItemPrice item)
    {
        mItemPrice = item;
        QFramework.MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
        {
            OnEventFixOnMove(new EventFixOnMove());
        }, 500);
    }

    public void SetShopLvUp()
    {
        // The level-up item is taken from the UiGameEffect panel only once and placed right away.
        if (mItemLvUp == null)
        {
            mItemLvUp = UIKit.GetPanel<UiGameEffect>().GetOneLvUp();
            OnEventFixOnMove(new EventFixOnMove());
        }
    }

    public void SetShopTxtLv(DataBooth data)
    {
        if (mItemLvUp.IsNotNull())
        {
            mItemLvUp.SetLv(data.level);
            mItemLvUp.SetStar(data.star_level);
        }
    }

    public void SetShopTanFan(UiItemGameTanFan item)
    {
        mItemTanFan = item;
        OnEventFixOnMove(new EventFixOnMove());
    }

    /// <summary>
    /// Each item's anchor is turned from a world position into a screen point with the main camera,
    /// then into a local point in UIRoot.Bg through the UI camera. The price label sits 20 left and
    /// 30 below its anchor and is refreshed with the current rent. Level-up and TanFan both use
    /// TranPosLvUp raised by 50, so they land on the same spot.
    /// </summary>
    void OnEventFixOnMove(EventFixOnMove e)
    {
        if (mItemPrice.IsNotNull())
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(TranPricePos.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, pos, UIRoot.Instance.UICamera,
                out var txtXY);
            txtXY.y += -30f;
            txtXY.x -= 20;
            mItemPrice.transform.localPosition = txtXY;
            mItemPrice.SetPrice(mData.rent);
        }

        if (mItemLvUp.IsNotNull())
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(TranPosLvUp.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, pos, UIRoot.Instance.UICamera,
                out var txtXY);
            txtXY.y += 50f;
            mItemLvUp.transform.localPosition = txtXY;
        }

        if (mItemTanFan.IsNotNull())
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(TranPosLvUp.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, pos, UIRoot.Instance.UICamera,
                out var txtXY);
            txtXY.y += 50f;
            mItemTanFan.transform.localPosition = txtXY;
        }
    }

    public void SetSortOrder(int order)
    {
        // Only the first DragonBones armature found among the children gets the order.
        transform.GetComponentInChildren<DragonBones.UnityArmatureComponent>().sortingOrder = order;
    }
}
