/*
 * Shows a price as digits in this GameObject's Text, looked up on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;

public class UiItemPrice : PoolObj
{
    Text Txt;
    public void SetPrice(long price)
    {
        Txt = GetComponent<Text>();
        Txt.text = price.ToString();
    }
}
