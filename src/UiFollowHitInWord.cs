/*
 * While the mouse is held on this object's collider, moves tranIron every 0.1 s toward the point
 * under the cursor at its starting depth, and snaps it back on release. ChangeTran swaps the moved
 * transform and its rest position.
 */
using UnityEngine;

public class UiFollowHitInWord : MonoBehaviour
{
    private Vector3 StartPos;
    public Transform tranIron;
    public bool bActive;
    private float time;
    void Start()
    {
        StartPos = tranIron.position;
    }

    public void ChangeTran(Transform tran)
    {
        StartPos = tran.position;
        tranIron = tran;
    }

    public void OnMouseDown()
    {
        bActive = true;
    }

    public void OnMouseUp()
    {
        bActive = false;
        tranIron.position = StartPos; 
    }

    public void Update()
    {
        if(bActive == true)
        {
            time += Time.deltaTime;
            if(time > 0.1f)
            {
                time = 0;
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y,100);
                Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
                Vector3 temp = Camera.main.transform.position - pos;
                // Scales the camera-to-cursor vector to reach StartPos depth; with camera z -10,
                // start z 0 and sample z 90 the factor is -10 / -100 = 0.1.
                Vector3 tempPos = (Camera.main.transform.position.z - StartPos.z) / (Camera.main.transform.position.z - pos.z) * temp;
                Vector3 targetPos =  Camera.main.transform.position - tempPos;
                Vector3 a = targetPos - tranIron.position;
                tranIron.position = Vector3.Lerp(tranIron.position , targetPos,0.5f);
            }
        }
    }
}
