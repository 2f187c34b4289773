/*
 * Holds two event payloads and UnderUi, which either shows itself and hides GoCtrlCamera or does
 * the reverse. Outside home it always stays shown; at home, EventUnderUi decides. ShopBase ignores
 * booth clicks while UnderUi is active.
 */
using QFramework;
using UnityEngine;

public class EventUnderUi
{
    public bool show;
}

public class EventIsInHome
{
    public bool InHome;
}

public class UnderUi : MonoBehaviour
{
    public bool IsInHome = true;
    public static UnderUi Ins;
    public GameObject GoCtrlCamera;

    private void Awake()
    {
        Ins = this;
        // Starts hidden, so camera control is on.
        SetGo(false);
        TypeEventSystem.Register<EventUnderUi>(OnEventUnderUi);
        TypeEventSystem.Register<EventIsInHome>(OnEvnetInHome);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEvnetInHome(EventIsInHome e)
    {
        IsInHome = e.InHome;
        if (e.InHome)
        {
            SetGo(false);
        }
        else
        {
            SetGo(true);
        }
    }

    void OnEventUnderUi(EventUnderUi e)
    {
        // Outside home the event's flag is ignored and UnderUi is forced on.
        if (IsInHome)
        {
            SetGo(e.show);
        }
        else
        {
            SetGo(true);
        }
    }

    public void SetGo(bool b)
    {
        gameObject.SetActive(b);
        GoCtrlCamera.SetActive(!b);
    }

    private void OnDestroy()
    {
        TypeEventSystem.UnRegister<EventUnderUi>(OnEventUnderUi);
        TypeEventSystem.UnRegister<EventIsInHome>(OnEvnetInHome);
    }
}
