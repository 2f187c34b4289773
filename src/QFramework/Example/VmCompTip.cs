/*
 * Drives the decompose result dialog. UpdateWaitTip shows the pending state, and UpdateSuccTip
 * fills in the obtained staple's icon and name and enables both buttons. Both buttons start
 * disabled, so neither works until UpdateSuccTip enables them. Either click resets the texts,
 * re-enables its own button and pops the backdrop.
 */
using Loxodon.Framework.Commands;
using Loxodon.Framework.Execution;

namespace QFramework.Example
{
    public class VmCompTip : VmBase 
    { 
        public VmString TxtTitle= new VmString();
        public VmString IconComp= new VmString();
        public VmString TxtCompTip= new VmString();
        public VmString TxtCompName= new VmString();
        public VmBool IsSucc = new VmBool(false);
        public VmBtn BtnClose = new VmBtn();
       public VmBtn BtnComfirm = new VmBtn();
        public VmCompTip() 
        { 
            BtnClose.DelOnBtn = ()=>
            {
                RestTxt();
                // Only this button is re-enabled here, and the next UpdateSuccTip enables both
                // again.
                BtnClose.Interactable.Value = true;
                BlackBg.Pop();
            };
            BtnClose.Interactable.Value = false;
            BtnComfirm.DelOnBtn = ()=>
            {
                RestTxt();
                BtnComfirm.Interactable.Value = true;
                BlackBg.Pop();
            };
            BtnComfirm.Interactable.Value = false;
        }

        /// <summary>
        /// IconComp keeps its sprite, but the panel hides it because IsSucc becomes false.
        /// </summary>
        public void RestTxt()
        {
            TxtTitle.Value = "分解";
            TxtCompTip.Value = "";
            TxtCompName.Value = "";
            IsSucc.Value = false;
           
        }

        public void UpdateWaitTip()
        {
            TxtTitle.Value = "分解";
            TxtCompTip.Value = "分解中";
            TxtCompName.Value = "......";
            IsSucc.Value = false;
        }

      public void UpdateSuccTip(ItemWerehouse item)
        {
            TxtTitle.Value = "分解成功";
            IconComp.Value = item.staple_thumb; 
            TxtCompTip.Value = "";
            TxtCompName.Value = "分解获得1级" + item.staple_name;
            IsSucc.Value = true;
            BtnClose.Interactable.Value = true;
            BtnComfirm.Interactable.Value = true;
        }
    }
}
