/*
 * View model for the channel application panel, with three states. UpdateWaitVm shows waiting text
 * with both buttons disabled. UpdateDoneVm enables both buttons and sets IsDone. UpdateFailVm
 * enables them and shows a failure message. Each state starts from VmReset, which clears all five
 * bound values, so nothing from an earlier state carries over.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmApplyChannel:VmBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public VmBtn BtnClose = new VmBtn();
        /// <summary>
        /// 完成按钮
        /// </summary>
        public VmBtn BtnDone = new VmBtn();

        /// <summary>
        /// 是否提交完成
        /// </summary>
        public VmBool IsDone = new VmBool(false);
        /// <summary>
        /// 顶部状态提示
        /// </summary>
        public VmString TxtStateTip = new VmString();
        /// <summary>
        /// 底部提示文字
        /// </summary>
        public VmString TxtGetTip = new VmString();

        /// <summary>
        /// Both buttons get the same handler: BlackBg.Pop followed by VmReset, so closing and
        /// confirming behave identically.
        /// </summary>
        public VmApplyChannel()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
                VmReset();
            };
            BtnDone.DelOnBtn = () =>
            {
                BlackBg.Pop();
                VmReset();
            };
        }

        public void UpdateWaitVm() {
            VmReset();
            TxtStateTip.Value = "请稍后";
            TxtGetTip.Value = "提交申请中";
        }
        

        public void UpdateDoneVm()
        {
            VmReset();
            BtnClose.Interactable.Value=true;
            BtnDone.Interactable.Value = true;
            IsDone.Value = true;
            TxtStateTip.Value = "升级申请已提交";
            TxtGetTip.Value = "48小时内客服会联系您，\r请耐心等待。";
        }

        public void UpdateFailVm(string msg)
        {
            VmReset();
            BtnClose.Interactable.Value = true;
            BtnDone.Interactable.Value = true;
            IsDone.Value = false;
            // A null or empty msg falls back to the built-in failure text. For example, passing ""
            // shows the fixed message rather than a blank line.
            TxtStateTip.Value = StringExtention.IsNotNullAndEmpty(msg)?msg:"升级申请提交失败";
            TxtGetTip.Value = "请重试或者联系客服。";
        }

        

        /// <summary>
        /// Disables both buttons, hides the done image and empties both texts. The three Update
        /// methods call this first.
        /// </summary>
        public void VmReset()
        {
            BtnClose.Interactable.Value = false;
            BtnDone.Interactable.Value = false;
            IsDone.Value = false;
            TxtStateTip.Value = "";
            TxtGetTip.Value = "";
        }

    }
}
