/*
 * View model for the decompose dialog. UpdateVmDecomp stores the warehouse item, fills the title,
 * icons and names, and finds the item's position in the warehouse list. Confirm pops the black
 * background and asks UiCenter to decompose the stored item at that index. Close only pops the
 * background.
 */
using MyPackageName;
using System;
using CL;

namespace QFramework.Example
{
    
    public  class VmCompose : VmBase
   {
	#region Generate ApplyVmFields
    
	public  VmString TxtTitle = new VmString();
    public  VmString IconLeft = new VmString();
    public  VmString IconRight = new VmString();
    public  VmString TxtLeftName = new VmString();
    public  VmString TxtRightName = new VmString();
    public  VmString TxtTips = new VmString();
     public VmBtn BtnClose = new VmBtn();
     public VmBtn BtnConfirm = new VmBtn();
    public  VmInt FoodId = new VmInt(0);
    public  VmInt Index = new VmInt(0);
	#endregion
			
	
	#region Create  Template Methods
    public VmCompose()
    {
        BtnClose.DelOnBtn = ()=> { BlackBg.Pop(); };
        // The handler uses mItem and Index, so UpdateVmDecomp must run before confirm is clicked,
        // or mItem is still null.
        BtnConfirm.DelOnBtn = () => { BlackBg.Pop(); UiCenter.Instance.DecomposeFood( mItem, Index.Value); };
    }
    ItemWerehouse mItem;
    /// <summary>
    /// 分解界面更新数据
    /// </summary>
    public void UpdateVmDecomp(ItemWerehouse item)
    {
        mItem = item;
        TxtTitle.Value = "分解";
        IconLeft.Value =item.thumb;
        IconRight.Value = item.staple_thumb;
        TxtLeftName.Value = item.goods_name;
        // The right-side name is the staple name with the "1级" prefix.
        TxtRightName.Value = $"1级{item.staple_name}";
        FoodId.Value = item.foods_id;
        GetIndex();
    }
    /// <summary>
    /// 获取食品索引
    /// </summary>
    public void GetIndex()
    {
        // The loop does not stop at the first match, so with duplicates the last one wins:
        // foods_id values [3, 7, 3] with FoodId 3 give Index 2. If nothing matches, Index keeps
        // its previous value, which starts at 0.
        for (int i = 0; i < DataMng.mWerehouse.data.list.Count; i++)
        {
            if (FoodId.Value == DataMng.mWerehouse.data.list[i].foods_id)
            {
                Index.Value = i;
            }
        }
    }
	#endregion
   
   }
}
