using Loxodon.Framework.Commands;
using Loxodon.Framework.Execution;
using UnityEngine;

namespace QFramework.Example
{
    /// <summary>
    /// View model for the combine result dialog: waiting, success or loss of materials.
    /// </summary>
    public class VmCompStapleTip : VmBase 
    { 
        public VmString TxtTitle= new VmString();
        public VmString IconComp= new VmString();
        public VmString TxtCompLv= new VmString();
        public VmString TxtCompTip= new VmString();
        public VmBool IsSucc = new VmBool(false);
        public VmBool isFail = new VmBool(false);
        public VmBtn BtnClose = new VmBtn();
       public VmBtn BtnComfirm = new VmBtn();
        public VmCompStapleTip() 
        { 
            BtnClose.DelOnBtn = ()=>
            {
                RestTxt();
                BtnClose.Interactable.Value = true;
                BlackBg.Pop();
            };
            // Both buttons start disabled and stay that way until UpdateSuccTip or UpdateCompFail enables them. Each
            // click handler enables its button again before closing.
            BtnClose.Interactable.Value = false;
            BtnComfirm.DelOnBtn = ()=>
            {
                RestTxt();
                BtnComfirm.Interactable.Value = true;
                BlackBg.Pop();
            };
            BtnComfirm.Interactable.Value = false;
        }

        public void RestTxt()
        {
            TxtTitle.Value = "合成";
            TxtCompTip.Value = "";
            TxtCompLv.Value = "";
            IsSucc.Value = false;
            isFail.Value = false;
        }

        public void UpdateWaitTip()
        {
            TxtTitle.Value = "合成";
            TxtCompTip.Value = "合成中";
            IsSucc.Value = false;
            isFail.Value = false;
        }

        public void UpdateSuccTip(ItemStaple item)
        {
            TxtTitle.Value = "合成成功";
            // Shows the composed next level: its thumb and level.
            IconComp.Value = item.next_thumb; 
            TxtCompLv.Value = (item.level + 1) +"级";
            TxtCompTip.Value = "恭喜！合成成功！";
            IsSucc.Value = true;
            isFail.Value = false;
            BtnClose.Interactable.Value = true;
            BtnComfirm.Interactable.Value = true;
        }

        /// <summary>
        /// Leaves the title as it was, enables both buttons, and IconComp keeps
        /// its last sprite even though it is hidden.
        /// </summary>
        public void UpdateCompFail(ItemStaple item)
        {
            TxtCompLv.Value = "";
            TxtCompTip.Value = "很不幸，由于合成中出现了一些问题，\n你损失了" +item.loss_num + "个" + item.level + "级原料";
            IsSucc.Value = false;
            isFail.Value = true;
            BtnClose.Interactable.Value = true;
            BtnComfirm.Interactable.Value = true;
        }
    }
}
