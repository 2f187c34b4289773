/*
 * Holds the bindable values for one bucket entry and reports when its toggle is switched on.
 * SetItem copies the bucket id, remaining count and capacity from an ItemBucket; DelOnValueChange
 * sends EventTogVal with that id, so SetItem has to run first for the id to mean anything.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmBucket : VmBase
{
    public VmString TxtNum = new VmString();
    public VmString TxtCapacity = new VmString();
    public VmString TxtPrice = new VmString();
    public VmBtn BtnSell = new VmBtn();
    public VmBtn BtnBuy = new VmBtn();
    public VmBool IsOn = new VmBool();


    public int ID;

    /// <summary>
    /// Refreshes only the three text values; the buttons and IsOn are left as they are.
    /// </summary>
    public override void UpdataAllVm()
    {
        TxtNum.Update();
        TxtCapacity.Update();
        TxtPrice.Update();
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemBucket d = val as ItemBucket;
        ID = d.bucket_id;
        // E.g. num 5 shows "剩余：5" and capacity 500 shows "500mL".
        TxtNum.Value = ("剩余："+d.num);
        TxtCapacity.Value = (d.capacity+"mL");
    }

    public void DelOnValueChange(bool on)
    {
        Debug.Log("aaa"+ on);
        // Only switching on is reported; switching off sends nothing.
        if (on)
        {
            TypeEventSystem.Send<EventTogVal>(new EventTogVal() { Index = ID });
        }
    }

    public VmBucket()
    {
        BtnSell.DelOnBtn = () =>
        {
        };
        BtnBuy.DelOnBtn = () =>
        {
        };
    }
}
