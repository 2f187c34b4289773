/*
 * Drives a pooled passer-by that walks across a street rect and can be tapped to hand it a
 * leaflet. DoStart takes the next figure name from a static queue shared by all instances, loads
 * that DragonBones armature, parks it at a random slot and starts a looping leftward walk. A tap
 * spends one leaflet under a per-window cap and plays a one-shot animation. When that animation
 * completes, a chance roll decides the outcome: on success the figure walks into the shop and a
 * tourist spawns, and on failure it walks on with an angry icon.
 */
using CL;
using DG.Tweening;
using DragonBones;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class UiItemAiOutside : PoolObj
{
    private string[] names = new []
    {
        "01", "02", "03", "05", "lanqiu", "xiaofu", "konglong",
    };
    private static System.Collections.Generic.Queue<string> QueNames = new System.Collections.Generic.Queue<string>();
    /// <summary>
    /// Delay in seconds before the next started figure begins walking; each DoStart uses it and
    /// then adds one, so the first figure leaves at 0 s, the second at 1 s and the third at 2 s.
    /// </summary>
    public static float SpawSec = 0;

    private static void AddQueue()
    {
        QueNames.Enqueue("01");
        QueNames.Enqueue("02");
        QueNames.Enqueue("03");
        QueNames.Enqueue("05");
        QueNames.Enqueue("lanqiu");
        QueNames.Enqueue("xiaofu");
        QueNames.Enqueue("konglong");
    }

    public void DoStart(RectTransform rect)
    {
        mRect = rect;
        Debug.LogError("sssss1  "+QueNames.Count);
        // Refilled only when empty, so seven starts use each name once before the cycle repeats.
        if (QueNames.Count<=0){
            AddQueue();
        }
        Debug.LogError("sssss2  " + QueNames.Count);
        MyName = QueNames.Dequeue();
        Debug.LogError("sssss3  " + QueNames.Count);
        mDragonBone = CL.MonoSingleton<ResManager>.Instance.SetADragonBone(MyName,transform, true) ;
        mDragonBone.animation.Play("walk", -1);
        gameObject.SetActive(true);
        this.LocalScale(1);
        SetPosStart();
        Invoke(nameof(SetActionGoToEnd), SpawSec);
        SpawSec++;
    }

    private void RollOneWay()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        PosDanYe = TranDanYe.localPosition;
        Debug.LogError(PosDanYe);
        dbDelegatenew = OnAnimationEventHandler;
        GetComponent<Button>().onClick.AddListener(() =>
        {
            // Disabled at once so that one tap starts one sequence; a failed roll in
            // ReqLeafletSend or a new SetPosStart enables it again.
            GetComponent<Button>().enabled = false;
            if (DataMng.mUserData.Leaflet <= 0)
            {
                QFramework.Singleton<UiCenter>.Instance.ShowToast("传单已经发完了");
                return;
            }
            var time = CLMath.GetUnixTime();
            // Rate window: once more than up_speend_time has passed since the window start, the
            // window restarts now with a zero count, and inside the window sends stop at
            // up_speend_num. With a cap of 3, the fourth tap in one window only shows the toast.
            if (time > DataMng.mUserData.TimeFrequencyAddLeaflet + QFramework.MonoSingleton<DataMng>.Instance.HomeIndex.data.leaflet.up_speend_time)
            {
                DataMng.mUserData.TimeFrequencyAddLeaflet = time;
                DataMng.mUserData.CountCurAdsAddLeaflet = 0;
                DataMng.SaveData();
            }
            else if (DataMng.mUserData.CountCurAdsAddLeaflet >= QFramework.MonoSingleton<DataMng>.Instance.HomeIndex.data.leaflet.up_speend_num)
            {
                QFramework.Singleton<UiCenter>.Instance.ShowToast("已有太多顾客，先去接待吧");
                return;
            }

            DataMng.mUserData.CountCurAdsAddLeaflet += 1;
            QFramework.MonoSingleton<DataMng>.Instance.AddLeaflet(-1);
            //消除最后一个跑的动画
            transform.DOKill();
            // Playing with 1 runs the tap animation once, so COMPLETE fires and ReqLeafletSend
            // follows.
            mDragonBone.AddEventListener(DragonBones.EventObject.COMPLETE, dbDelegatenew);
            mDragonBone.animation.Play("dianji", 1);
            TranDanYe.localPosition = PosDanYe;
            // Earlier fades leave the mood icons at zero alpha, so both are restored here before
            // the leaflet fades out while rising 80 units.
            Color color = TranKaiXin.GetComponent<Image>().color;
            color.a = 1;
            TranKaiXin.GetComponent<Image>().color = color;
            color = TranShengqi.GetComponent<Image>().color;
            color.a = 1;
            TranShengqi.GetComponent<Image>().color = color;
            TranDanYe.Show().GetComponent<Image>().DOFade(0, 1);
            TranDanYe.DOBlendableLocalMoveBy(new Vector3(0, 80, 0), 1);
        });
    }

    private void ReqLeafletSend()
    {
        mDragonBone.animation.Play("walk", -1);
        //生气动画
        if (QFramework.MonoSingleton<DataMng>.Instance.HomeIndex.data.leaflet.is_leaflet_chance > CLMath.RollIn100())
        {
            SetActionGoToShopMid();
            IsInCome = true;
            SpawnTourist.Ins.GetOne(MyName);
            TranKaiXin.Show();
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.EffectOutsideAccept);
            QFramework.MonoSingleton<CL.TimeUtil>.Instance.AddSchedule(delegate
            {
                TranKaiXin.GetComponent<Image>().DOFade(0, 1.5f).OnComplete(() =>
                {
                    TranKaiXin.Hide();
                });
            }, 500);
        }
        else
        {
            GetComponent<Button>().enabled = true;
            SetActionGoToEnd();
            TranShengqi.Show();
            QFramework.MonoSingleton<CL.TimeUtil>.Instance.AddSchedule(delegate
            {
                TranShengqi.GetComponent<Image>().DOFade(0, 1.5f).OnComplete(() =>
                {
                    TranShengqi.Hide();
                });
            }, 500);
        }
    }

    private void OnAnimationEventHandler(string type, EventObject obj)
    {
        ReqLeafletSend();
    }

    public void SetPosStart()
    {
        mDragonBone.armature.flipX = false;
        GetComponent<Image>().raycastTarget = true;
        GetComponent<Button>().enabled = true;
        // Random.Range with ints excludes the max, so the slot is child 1 to 30 of mRect and child
        // 0 is never picked.
        var index = Random.Range(1, 31);
        UnityEngine.Transform tf = mRect.GetChild(index);
        transform.SetParent(tf,false);
        transform.localPosition = Vector3.zero ;
    }

    public UnityEngine.Transform TranDanYe;
    public UnityEngine.Transform TranKaiXin;
    public UnityEngine.Transform TranShengqi;
    Vector3 PosDanYe;
    bool IsInCome;
    private DragonBones.UnityArmatureComponent mDragonBone ;
    DragonBones.ListenerDelegate<DragonBones.EventObject> dbDelegatenew;
    string MyName;
    RectTransform mRect;
    public void SetActionGoToEnd()
    {
        transform.DOKill();
        // SetSpeedBased makes Speed a rate of 200 units per second rather than a duration. The
        // target is 1.15 rect widths left of the slot, for example -1242 for a width of 1080, and
        // on arrival the figure respawns at a new slot and walks again.
        transform.DOLocalMoveX(-1.150f * mRect.sizeDelta.x, Speed)
            .SetSpeedBased().SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                SetPosStart();
                SetActionGoToEnd();
            });
    }
    const float Speed = 200;
    public void SetActionGoToShopMid()
    {
        // Faces the figure according to which side of the mid waypoint, 0.55 widths left, it is
        // on.
        mDragonBone.armature.flipX = transform.localPosition.x < -0.55f * mRect.sizeDelta.x;
        transform.DOKill();
        transform.DOLocalMove(new Vector3(-0.55f * mRect.sizeDelta.x, 0.55f * mRect.sizeDelta.y),Speed)
            .SetSpeedBased().SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                SetActionGoToShop();
            });
    }

    public void SetActionGoToShop()
    {
        mDragonBone.armature.flipX = true;
        transform.DOKill();
        transform.DOLocalMove(new Vector3(-0.25f * mRect.sizeDelta.x, 1.05f * mRect.sizeDelta.y),Speed)
            .SetSpeedBased().SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                SetPosStart();
                SetActionGoToEnd();
            });
    }
}
