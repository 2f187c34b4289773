using UnityEngine;
using UnityEngine.UI;
using CL;
/// <summary>
/// Cooldown display; SetPercent takes a fill value from 0 to 1.
/// </summary>
public class UiItemManCD : PoolObj
{
    public Image ImgCDCur;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetPercent(float p)
    {
        ImgCDCur.fillAmount = p;
    }
}
