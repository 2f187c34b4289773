using UnityEngine;

public class FixHeightInHLayout : MonoBehaviour
{
    /// <summary>
    /// 中间部分的布局Rect
    /// </summary>
    public RectTransform RectTranMid;

    // Start is called before the first frame update
    void Start()
    {
        float height = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Only active children other than the middle one are counted.
            if ( transform.GetChild(i).GetComponent<RectTransform>() != RectTranMid &&
                transform.GetChild(i).gameObject.activeSelf )
            {
                height += transform.GetChild(i).GetComponent<RectTransform>().rect.height;
            }
        }

        // Screen height in a 1284-wide reference, e.g. 1080x2400 gives 1284/1080*2400 ≈ 2853,
        // minus the other children's heights.
        RectTranMid.sizeDelta = new Vector2(RectTranMid.sizeDelta.x, 1284 / (float)Screen.width * Screen.height - height);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
