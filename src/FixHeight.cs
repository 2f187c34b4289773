/*
 * Scales this RectTransform's size by how tall RectFixTo actually is compared with its anchor span
 * on a 1284×2778 reference layout; Start does it once and the Space key repeats it with a debug
 * log.
 */
using UnityEngine;

public class FixHeight : MonoBehaviour
{
    public const float WidthMax = 1284;
    public const float HeightMax = 2778;
    public const float RateMax = (float)HeightMax / WidthMax;
    public float HeightRate;
    private RectTransform mRectTran;

    public RectTransform RectFixTo;

    // Start is called before the first frame update
    void Start()
    {
        mRectTran = GetComponent<RectTransform>();
        // Reference height of RectFixTo's anchor span, e.g. anchors 0 to 0.5 give 2778 × 0.5 =
        // 1389; an actual height of 1000 then scales both size components by about 0.72.
        var dh = HeightMax * (RectFixTo.anchorMax.y - RectFixTo.anchorMin.y);
        mRectTran.sizeDelta = mRectTran.sizeDelta * (RectFixTo.rect.height / dh);

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            var dh = HeightMax * (RectFixTo.anchorMax.y - RectFixTo.anchorMin.y);
            float d = mRectTran.sizeDelta.y / dh;
            Debug.Log(dh + "==" + RectFixTo.rect.height);
            mRectTran.sizeDelta = mRectTran.sizeDelta * (RectFixTo.rect.height / dh);
        }
    }

    private void SetSreenHeightRate(float rate)
    {
        mRectTran.sizeDelta = new Vector2(mRectTran.sizeDelta.x, rate * HeightRate / RateMax * HeightMax);
    }

    /// <summary>
    /// h = real pixel
    /// </summary>
    /// <param name="h"></param>
    private void SetHeightPixelReal(float h)
    {
        mRectTran.sizeDelta = new Vector2(mRectTran.sizeDelta.x, h * WidthMax / Screen.width);
    }
}
