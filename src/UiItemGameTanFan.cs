/*
 * Shows a speech board over a booth with a random talk line from the global booth-level config for
 * the booth's type, and opens the watch-ads dialog on click when the user has no AI count left.
 * SetData must run before GetOne or SetTxt, since both index the config by mData.type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CL;
using FrameWork;
using QFramework;
using QFramework.Example;

public class UiItemGameTanFan : PoolObj
{
    public Button BtnClick;
    public GameObject GoBoard;
    public Text TxtTanFan;

    private DataBooth mData;

    protected override void Awake()
    {
        base.Awake();
        BtnClick.onClick.AddListener(() =>
        {
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            if (DataMng.mUserData.CountAi <= 0)
            {
                VmCenter.GetVm<VmDlgWatchAdsForAi>().ShowOnBooth();
            }
        });
    }
    public void SetData(DataBooth data)
    {
        mData = data;
    }
    public void SetTxt()
    {
       // Unity's integer Random.Range excludes the upper bound, so with 3 talk lines key is 0, 1
       // or 2.
       int key  = Random.Range(0, DataMng.mGlobalParams.data.booth_level[mData.type].talk_list.Length);
        TxtTanFan.text = DataMng.mGlobalParams.data.booth_level[mData.type].talk_list[key];
    }

   
    public void GetOne()
    {
        // While the board is already shown, nothing happens, so repeated calls don't stack extra
        // hide schedules.
        if (!GoBoard.activeInHierarchy)
        {
            if (DataMng.mGlobalParams.data.booth_level[mData.type].talk_list.Length > 0)
            {
                SetTxt();
                GoBoard.SetActive(true);
                MonoSingleton<CL.TimeUtil>.Instance.AddSchedule(()=> {
                    GoBoard.SetActive(false);
                }, 5000);
            }
        }
    }
}
