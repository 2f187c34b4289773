/*
 * A clickable scene object that is shown only when possession.rand_num is above zero, and always
 * hidden for apple login. EventOnSaleOpen can toggle it later. A click schedules a task with a
 * delay of 250 that opens the sell view.
 */
using CL;
using QFramework;
using UnityEngine;
using UnityEngine.UI;


public class GoSale : MonoBehaviour
{
    private void Start()
    {
        Show(MonoSingleton<DataMng>.Instance.HomeIndex.data.possession.rand_num > 0);
        TypeEventSystem.Register<EventOnSaleOpen>(OnRentAll);
    }

    private void OnDestroy()
    {
        TypeEventSystem.UnRegister<EventOnSaleOpen>(OnRentAll);
    }

    void Show(bool show)
    {
        if (DataMng.mGlobalParams.data.is_apple_login)
        {
            show = false;
        }
        // Hiding the Armature child and turning off the Collider2D together make the object both
        // invisible and unclickable.
        transform.Find("Armature").gameObject.SetActive(show);
        gameObject.GetComponent<Collider2D>().enabled = show;
    }

    private void OnRentAll(EventOnSaleOpen e)
    {
        Show(e.show);
    }

    private void OnMouseDown()
    {
        Debug.Log($"111111    1111111111111");
        MonoSingleton<TimeUtil>.Instance.AddSchedule(new TimeUtil.TaskEvent(() =>
        {
            // Clearing PosOld stops CtrlCamera from treating this click as a camera drag.
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            if (UnderUi.Ins.gameObject.activeSelf)
            {
                return;
            }
            Debug.Log($"111111    222222222222");
            // The checks run when the delayed task fires, not at click time.
            if (null == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
            {
                Singleton<UiCenter>.Instance.ShowSellView();
            }
        }, 250));
    }
}
