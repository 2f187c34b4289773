/*
 * Holds the texts and icons for the compose confirm dialog. UpdateVmComp fills them from an
 * ItemStaple and records the item and its position in DataMng's staple list. Confirm closes the
 * dialog and passes the stored item and Index to UiCenter.ComposeStaple, while close only closes
 * it. UpdateVmComp must run before confirm, otherwise the stored item is still null.
 */
using UnityEngine;
using System;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Execution;

namespace QFramework.Example
{
    public class VmCompStaple : VmBase 
    { 
        public VmString TxtTitle = new VmString();
        public VmString IconLeft = new VmString();
        public VmString IconRight= new VmString();
        public VmString TxtLeftName = new VmString();
        public VmString TxtRightName = new VmString();

        public VmString TxtTips = new VmString();
        public VmString TxtLeftTip = new VmString();
        public VmString TxtRightTip = new VmString();


        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnConfirm = new VmBtn();

        public VmInt StapleId = new VmInt(0);
        public VmInt Index = new VmInt(0);
        
        private ItemStaple mItem; 
        public VmCompStaple()
        {
            BtnClose.DelOnBtn = ()=>
            {
                BlackBg.Pop();
            };
            BtnConfirm.DelOnBtn = ()=>
            {
                BlackBg.Pop();
                Singleton<UiCenter>.Instance.ComposeStaple(mItem,Index.Value);
            };
        }

        public void UpdateVmComp(ItemStaple item)
        {
            RestTxt();
            mItem = item;
            TxtTitle.Value = "合成";
            IconLeft.Value = item.thumb;
            IconRight.Value = item.next_thumb;
            TxtLeftName.Value = item.level + "级";
            TxtRightName.Value = (item.level + 1) + "级";
            // For level 3, need_num 5, loss_num 2 and show_probability 60, this states that 5 of
            // level 3 make one of level 4, that 2 are lost on failure, and that the success rate
            // is 60%.
            TxtTips.Value = "消耗" + item.need_num + "个" + item.level + "级合成1个" + (item.level + 1) + "级"
                            + "\n失败将损失" + item.loss_num + "个" + item.level + "级" + "(成功率" + item.show_probability + "%)";
            StapleId.Value = item.staple_id;
            // With a price range, the tip is rebuilt using the second part of the '-' split,
            // formatted by Coin2Str. The text needs a '-' followed by a number, or the index or
            // the parse throws.
            if (StringExtention.IsNotNullAndEmpty(item.next_price_space))
            {
                string[] nextPrice = item.next_price_space.Split('-');
                TxtTips.Value = item.need_num + "个" + item.level + "级合成1个" + (item.level + 1) + "级（可售"+ MonoSingleton<DataMng>.Instance.Coin2Str(long.Parse(nextPrice[1]),0)+ "钻石）"
                                + "\n失败将损失" + item.loss_num + "个" + item.level + "级" + "(成功率" + item.show_probability + "%)";
            }
            GetIndex();
        }

        public void RestTxt()
        {
            TxtLeftTip.Value = "";
            TxtRightTip.Value = "";
        }

        public void GetIndex()
        {
            // The scan never stops early, so the last match wins. With no match, Index keeps its
            // previous value.
            for (int i = 0; i < DataMng.mStaplehouse.data.list.Count; i++)
            {
                if (StapleId.Value == DataMng.mStaplehouse.data.list[i].staple_id)
                {
                    Index.Value = i;
                }
            }
        }
    }
}
