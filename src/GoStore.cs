/*
 * Same as GoSale, but a click opens the warehouse after a scheduled delay of 500. Visibility
 * follows possession.rand_num, apple login and EventOnSaleOpen in the same way.
 */
using CL;
using QFramework;
using UnityEngine;
using UnityEngine.UI;


public class GoStore : MonoBehaviour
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
        // Turning off the child and the collider together leaves the object both hidden and
        // unclickable.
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
            // Resetting PosOld keeps CtrlCamera from dragging after this click.
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            if (UnderUi.Ins.gameObject.activeSelf)
            {
                return;
            }
            if (null == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
            {
                Singleton<UiCenter>.Instance.ShowWarehouse(true);
            }
        }, 500));
    }
}
