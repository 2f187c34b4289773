using UnityEngine;

public class AdjustCamera : MonoBehaviour
{
    public static float MaxH;
    public static float MinH;
    // Start is called before the first frame update
    void Start()
    {
        // Fits the view to a width of 12.84 world units: on a 1080x1920 screen the size is
        // 12.84*1920/1080/2 ≈ 11.41.
        float pot = (12.84f * Screen.height / Screen.width) / 2;
        gameObject.GetComponent<Camera>().orthographicSize = pot;
        Vector3 pos = transform.position;
        // Puts the top of the view at y = 20; MaxH keeps that as the scroll limit and MinH is the
        // bottom.
        pos.y = 20 - pot;
        transform.position = pos;
        MaxH = pos.y;
        MinH = 0;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
