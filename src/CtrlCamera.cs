/*
 * Drags the main camera up and down. Mouse-down on this object's collider records PosOld, a drag
 * stores the mouse offset from it, and LateUpdate eases the camera y each frame. The move stays
 * within one step of where the camera stood at the drag and inside AdjustCamera's MinH to MaxH.
 * Input is ignored while StepCurNovice is below 5 or equals 106, and while UnderUi is showing.
 * Each frame that moves the camera sends EventFixOnMove so walkers can reposition their UI items.
 */
using CL;
using DG.Tweening;
using QFramework;
using UnityEngine;
using UnityEngine.EventSystems;

public class CtrlCamera : MonoSingleton<CtrlCamera>
{
    public Vector3 camPos = new Vector3(0, 6.11f, -100);
    public Vector3 PosOld = Vector3.zero;
    public Vector3 camPosMark = Vector3.zero;
    public float delta;
    float step = 5f;
    // Start is called before the first frame update    
    Camera mCamera;
    Vector3 mOffset;
    void Start()
    {
        mCamera = Camera.main;
        delta = 0.03f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    bool HasInit;
    private void OnMouseDown()
    {
        if (DataMng.mUserData.StepCurNovice < 5 || 106 == DataMng.mUserData.StepCurNovice)
        {
            return;
        }
        if (null != EventSystem.current.currentSelectedGameObject)
        {
            return;
        }
        if (UnderUi.Ins.gameObject.activeSelf) return;
        PosOld = Input.mousePosition;
    }

    private void OnMouseDrag()
    {

        if (DataMng.mUserData.StepCurNovice < 5 || 106 == DataMng.mUserData.StepCurNovice)
        {
            return;
        }

        if (UnderUi.Ins.gameObject.activeSelf) return;
        if (null != EventSystem.current.currentSelectedGameObject)
        {
            return;
        }
        // A zero PosOld means no drag is active; GoSale and GoStore set it back to zero when
        // clicked.
        if (PosOld != Vector3.zero)
        {
            mOffset = Input.mousePosition - PosOld;
            // camPosMark records the camera y at each drag event, and LateUpdate's clamp measures
            // from it.
            camPos = mCamera.transform.position;
            camPosMark = camPos;
        }
    }

    private void OnMouseUp()
    {

    }

    private void LateUpdate()
    {
        if (DataMng.mUserData.StepCurNovice < 5 || 106 == DataMng.mUserData.StepCurNovice)
        {
            return;
        }
        if (PosOld != Vector3.zero)
        {
            // A drag of more than 50 pixels upward moves the camera down. Lerp toward y - 5 at 0.1
            // lowers y by 0.5 per frame, e.g. from mark 10 to 9.5, and never below max(mark - 5,
            // MinH).
            if (mOffset.y > 50)
            {
                camPos.y = Mathf.Lerp(camPos.y, camPos.y - step, 0.1f);
                camPos.y = Mathf.Clamp(camPos.y, (camPosMark.y - step < AdjustCamera.MinH) ? AdjustCamera.MinH : camPosMark.y - step, (camPosMark.y > AdjustCamera.MaxH) ? AdjustCamera.MaxH : camPosMark.y);
            }
            if (mOffset.y < -50)
            {
                camPos.y = Mathf.Lerp(camPos.y, camPos.y + step, 0.1f);
                camPos.y = Mathf.Clamp(camPos.y, (camPosMark.y < AdjustCamera.MinH) ? AdjustCamera.MinH : camPosMark.y, (camPosMark.y + step > AdjustCamera.MaxH) ? AdjustCamera.MaxH : camPosMark.y + step);
            }
            // z is fixed at -100 whatever the camera's z was before.
            camPos.z = -100;
            mCamera.transform.position = camPos;
            TypeEventSystem.Send<EventFixOnMove>();
        }
    }
}
