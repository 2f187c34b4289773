/*
 * Holds the bindable state of the cooking tip and moves it between three states. UpdateWaitVm
 * shows a waiting state with both buttons locked. UpdateSucVm shows success, with the food's icon
 * and name. ResetBtnAndTxt clears the tip and unlocks the buttons. Pressing either button pops
 * BlackBg and then resets.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmCookTip : VmBase
    {
        public VmString TxtTitle = new VmString();
        public VmString IconRareFood = new VmString();
        public VmString TxtCookTip = new VmString();
        public VmBool IsSucc = new VmBool(false);
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();

        public VmCookTip()
        {
            // Both buttons start non-interactable and unlock only through ResetBtnAndTxt or
            // UpdateSucVm.
            BtnClose.Interactable.Value = false;
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
                ResetBtnAndTxt();
            };
            BtnOK.Interactable.Value = false;
            BtnOK.DelOnBtn = () =>
            {
                BlackBg.Pop();
                ResetBtnAndTxt();
            };
        }

        public void ResetBtnAndTxt()
        {
            TxtTitle.Value = "烹饪";
            IsSucc.Value = false;
            TxtCookTip.Value = "";
            BtnClose.Interactable.Value = true;
            BtnOK.Interactable.Value = true;
        }

        public void UpdateWaitVm()
        {
            TxtTitle.Value = "烹饪";
            IsSucc.Value = false;
            TxtCookTip.Value = "烹饪中";
            BtnClose.Interactable.Value = false;
            BtnOK.Interactable.Value = false;
        }

        public void UpdateSucVm(ItemRareFood item)
        {
            // The icon is set only here, so after a reset the previous sprite name stays bound,
            // but it is hidden because IsSucc is false.
            IconRareFood.Value = item.thumb;
            TxtTitle.Value = "恭喜获得";
            IsSucc.Value = true;
            TxtCookTip.Value = "恭喜获得一份" + item.title;
            BtnClose.Interactable.Value = true;
            BtnOK.Interactable.Value = true;
        }
    }
}
