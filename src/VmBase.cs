/*
 * Small observable view-model wrappers for data binding, each holding one value and raising a
 * change notification for its Value property so that bound UI updates when the value is set.
 * VmBase is a list-entry model bound to an ItemBase record, and VmList keeps a growing pool of
 * them. VmBtn and VmTog route clicks and toggle changes to assigned delegates, and VmBtn locks
 * itself on each click until SetEnable is called. VmPage holds paging counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using  Loxodon.Framework.ViewModels;
using GameFramework.Procedure;
using GameFramework.Fsm;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Bindings.Varieties;
using Loxodon.Framework.ViewModels.Converters;
using QFramework;
using  Loxodon.Framework.Bindings;
using  Loxodon.Framework.Contexts;

public class VmBase : ViewModelBase
{
    public ItemBase mItem;
    public int index;
    /// <summary>
    /// Hook for subclasses to push all fields from mItem into their bound properties; it is empty
    /// here.
    /// </summary>
    public virtual void UpdataAllVm(){

    }

    public virtual void SetItem(ItemBase item)
    {
        mItem = item;
    }

    public T GetItem<T>() where T : ItemBase
    {
        // Returns null when mItem is null or is not a T.
        return mItem as T;
    }

    /// <summary>
    /// Set by VmList.SetListItem, where false marks a pooled entry that has no item in the current
    /// list.
    /// </summary>
    public bool IsEnable = true;
}


public class VmBool:ViewModelBase
{
    bool mValue;
    public VmBool(){}
    public VmBool(bool active){
        Value = active;
    }
    public bool Value{
        get{
            return mValue;
        }
        // Raises on every assignment, even of an equal value; ReValue gets no notification here,
        // so bindings to it refresh only through Update.
        set{
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
    /// <summary>
    /// 用于UI 能做绑定 
    /// </summary>
    public bool ReValue
    {
        get { return !Value; }
    }
    public void Update()
    {
        RaisePropertyChanged("Value");
        RaisePropertyChanged("ReValue");
    }
}

// 开启面板
public class VmActive:ViewModelBase
{
    bool mValue;
    public string panel;// 想打开的面板脚本名称
    bool IsOpenUi;// 是否已经打开过这个界面了
    public bool Value
    {
        get
        {
            return mValue;
        }
        set
        {
            mValue = value;
            // Only the first true opens the panel named by panel, and that call raises no change.
            // Any later set, true or false, just raises Value, so the panel is never reopened
            // through this model.
            if (!IsOpenUi&&value)
            {// 是主动触发
                IsOpenUi = true;
                UIKit.OpenPanel(panel);
            }
            else
            {// 被动触发
                RaisePropertyChanged("Value");
            }
        }
    }
}
public class VmFloat : ViewModelBase
{
    float mValue;

    public float Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}
public class VmDouble : ViewModelBase
{
    double mValue;

    public double Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
                mValue = value;
                RaisePropertyChanged("Value");
        }
    }
}
    public class VmString : ViewModelBase
{
    string mValue;

    /// Text数据绑定的值
    public string Value
    {
        get { return mValue; }
        set {   /// 可进行必要的数据值处理  
            this.Set(ref mValue ,value,"Value");
        }
    }
    public VmString(){}
    public VmString(string txt){
        Value = txt;
    }
    /// <summary>
    /// 如果字符串相同 则只刷新表现
    /// UI  能绑定的话就不需要这个
    /// </summary>
    public void Update()
    {
        RaisePropertyChanged("Value");
    }
}
public class VmList : ViewModelBase
{
    // 想刷新这个列表
    public VmBool Refesh = new VmBool();
    public VmBool Move2End = new VmBool();
    public VmBool Move2Top = new VmBool();
    List<VmBase> mValue = new List<VmBase>();
    public List<VmBase> Value
    {
        get { return mValue; }
        set {   /// 可进行必要的数据值处理  
            this.Set(ref mValue, value,"Value");
        }
    }

    /// <summary>
    /// Reuses existing models by position, creates a V only for positions beyond the current count,
    /// and never shrinks the list. For example, with 5 models and a 3-item list, models 0 to 2 get
    /// items 0 to 2 with index and IsEnable set, while models 3 and 4 are disabled but kept.
    /// </summary>
    public void SetListItem<T, V>(List<T> list) where T:ItemBase where V : VmBase,new ()
    {
        for (int i = 0; i < list.Count; i++)
        {
            //如果viewmodel的个数可obj的数量小就直接new一个viewmodel
            if (i >= mValue.Count){
                VmBase model =new V();
                mValue.Add(model);
            }
            mValue[i].IsEnable = true;
            mValue[i].index = i;
            mValue[i].SetItem(list[i]);
        }
        //从obj的数据多了可以重复利用之前的viewmodel
        for (int i = list.Count; i < Value.Count; i++)
        {
            Value[i].IsEnable = false;
        }
        // Notifies after all entries are updated, then flags Refesh so that bound views rebuild
        // even though the list object itself did not change.
        RaisePropertyChanged("Value");
        Refesh.Value = true;
    }
}
//int值
public class VmInt : ViewModelBase
{
    int mValue;

    /// <summary>
    /// Assigns through the setter, so construction already raises a notification.
    /// </summary>
    public VmInt(int val= 0){
        Value = val;
    }
    public int Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

public class VmLong : ViewModelBase
{
    long mValue;
    public long Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

/// <summary>
/// 状态枚举 都是以这个开头命名 然后再ctrl复制粘贴 在重命好以下名称 这样会方便很多
/// 如果哪个按钮需要有特殊的逻辑  就另起一个自己的vm 再复写逻辑就好了
/// </summary>
public class VmBtn : ViewModelBase, IBtn
{
    public System.Action DelOnBtn;
    /// <summary>
    /// Starts enabled; OnBtn turns it off on each click, so a handler must call SetEnable to allow
    /// the next click.
    /// </summary>
    public VmBool Interactable = new VmBool() { Value = true };
    public VmColor ColorTxtBtn = new VmColor() ;
    Color ColorOK, ColorNo;
    bool bColor;
    public bool isPlaySound = true;
    public VmBool active = new VmBool(true);
    public VmBtn()
    { }
    /// <summary>
    /// Supplying colors turns on color swapping in SetEnable and shows the enabled color first.
    /// </summary>
    public VmBtn(Color ok, Color no)
    {
        bColor = true;
        ColorOK = ok;
        ColorNo = no;
        ColorTxtBtn.Value = ok;
    }
    public virtual void OnBtn()
    {
        // Locks the button before the handler runs, so a second click cannot reach DelOnBtn;
        // DelOnBtn must be assigned before the first click.
        Interactable.Value = false;
        if (isPlaySound)
        {
            CL.MonoSingleton<CL.AudioManager>.Instance.PlayBtnClick();
        }        
        DelOnBtn.Invoke();
    }
    public void SetEnable(bool b = true)
    {
        Interactable.Value = b;
        // Without colors from the two-color constructor, only Interactable changes.
        if (bColor)
        {
            if (b)
            {
                ColorTxtBtn.Value = ColorOK;
            }
            else
            {
                    ColorTxtBtn.Value = ColorNo;
            }
        }
    }   
}

public class VmTog : ViewModelBase
{
    int mIndex;
    Color ColorOK, ColorNo;
    bool bColor;
    public System.Action<bool> DelOnTog;
    public System.Action<int> DelOnTogIndex;

    public int Index
    {
        get { return mIndex; }
    }
    /// 如果所有toggle都没选择则可全部不选
    public VmBool Interactable = new VmBool();
    /// toggle是否ison
    public VmBool IsOn = new VmBool();
    /// 只展示选中状态  不处理点击事件
    public VmBool OnlyShowCheck = new VmBool();

    /// HuDong 中的NOSwitch 的第一次tog开的时候 不能暴露goOn的回调
    public bool IsAwake = true;
    public VmTog(bool on)
    {
        IsOn.Value = on; 
    }
    public VmTog()
    { }
    public VmTog(int index)
    {
        mIndex = index;
    }
    public VmTog(Color ok, Color no)
    {
        bColor = true;
        ColorOK = ok;
        ColorNo = no;
    }
    public void OnTog(bool isOn)
    {
        // DelOnTog receives both on and off changes and must be assigned; the tab sound plays only
        // when turning on.
        DelOnTog.Invoke(isOn);
        if (isOn)
        {
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.TabClick, 1);
        }
    }
    public void OnTogIndex(bool isOn)
    {
        // Reports the constructor-given index only when this toggle turns on, so a group handler
        // sees just the newly selected tab.
        if (isOn)
        {
            DelOnTogIndex.Invoke(mIndex);
        }
    }
}
public class VmVec3: ViewModelBase
{
    Vector3 mValue = Vector3.zero;

    public VmVec3() { }
    /// <summary>
    /// These constructors set the field directly, so no notification is raised until Value is
    /// assigned.
    /// </summary>
    public VmVec3(Vector3 vec) { 
        mValue = vec;
    }
    public VmVec3(float x,float y,float z){
        mValue = new Vector3(x, y, z);
    }
    public Vector3 Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }

}
public class VmVec2 : ViewModelBase
{
    Vector2 mValue = Vector2.zero;

    public VmVec2() { }
    public VmVec2(Vector2 vec)
    {
        mValue = vec;
    }
    public VmVec2(float x, float y)
    {
        mValue = new Vector2(x, y);
    }
    public Vector2 Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }

}
/// 可以暴露给Inspector窗口修改
public class VmColor : ViewModelBase
{
    Color mValue;

    public Color Value
    {
        get { return mValue; }
        set
        {   /// 可进行必要的数据值处理  
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }

}
/// <summary>
/// 按钮开启全屏禁用事件的collider
/// 使用完关闭
/// </summary>
public class VmBtnOpenCollider : VmBtn
{
    public override void OnBtn()
    {
        // The event is sent before the base click handler runs, and the camera's PosOld is zeroed
        // after it.
        TypeEventSystem.Send(new EventUnderUi() { show = true });
        base.OnBtn();
        MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
    }
}
/// <summary>
/// 按钮开启全屏禁用事件的collider
/// 不用关闭 在位移过程中使用
/// </summary>
public class VmAdjustBtn : VmBtn
{
    public override void OnBtn()
    {
        base.OnBtn();
        MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
    }
}
/// <summary>
/// 分页控件
/// </summary>
public class VmPage : VmBase
{
    public int MaxPage;
    public int MaxPage1;   //签到的MaxPage(每日签到，React接口配的最后一天的id)
    public int MaxPage2;
    public int MaxPage3;
    public void InitPageValue(){
        // Resets all four page cursors to 1 and their maxima to 0, while size keeps its value.
        page = page1 = page2 = page3 = 1;
        MaxPage = MaxPage1 = MaxPage2 = MaxPage3 = 0;
    }
    public int page= 1;
    public int page1 = 1;
    public int page2= 1;
    public int page3 = 1;
    public int size = 50;
}
