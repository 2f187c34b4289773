/*
 * Holds the cancel panel's state as bindable values: two button models, the typed input and the
 * tip text. The constructor wires the click handlers. UpdateInit, UpdateWaitCancel and
 * UpdateSucCancel each set the tip text and both buttons' interactable flags for one stage.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmMyCancel : VmBase
    {
        #region 属性
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnApply = new VmBtn();
        public VmString TxtInput = new VmString();
        public VmString TxtTips = new VmString();

        #endregion

        #region 构造方法
        public VmMyCancel()
        {
            // Both buttons start non-interactable and stay that way until UpdateInit or
            // UpdateSucCancel enables them.
            BtnClose.Interactable.Value = false;
            BtnClose.DelOnBtn = delegate ()
            {
                BlackBg.Pop();
                BtnClose.Interactable.Value = true;
            };
            BtnApply.Interactable.Value = false;
            BtnApply.DelOnBtn = delegate ()
            {
                // This is an exact, case-sensitive string comparison, so any extra space makes the
                // input count as wrong. A mismatch shows a toast and resets through UpdateInit,
                // which also clears the input.
                if (TxtInput.Value != "确定注销")
                {
                    UiCenter.Instance.ShowToast("输入错误，请重新输入");
                    UpdateInit();
                }
            };
        }
        #endregion

        #region 方法
        public void UpdateInit()
        {
            TxtInput.Value = "";
            TxtTips.Value = "请输入“确定注销”后点击确定";
            BtnClose.Interactable.Value = true;
            BtnApply.Interactable.Value = true;
        }

        /// <summary>
        /// Disables both buttons while the cancel is in progress, so neither can be clicked until a
        /// later Update call re-enables them.
        /// </summary>
        public void UpdateWaitCancel()
        {
            TxtTips.Value = "注销中";
            BtnClose.Interactable.Value = false;
            BtnApply.Interactable.Value = false;
        }

        public void UpdateSucCancel()
        {
            TxtTips.Value = "注销成功";
            BtnClose.Interactable.Value = true;
            BtnApply.Interactable.Value = true;
        }

        #endregion
    }
}
