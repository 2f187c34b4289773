/*
 * View model for the tribute log panel. Two tabs, with indexes 1 and 2, set the type value, ask
 * UiCenter to show the matching log page and call UpdateVm. UpdateVm rewrites the panel's headers,
 * tab colours and visible scroll list for the current type. Because type starts at 0, every scroll
 * stays hidden until UpdateVm runs with type 1, 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmFriendShipLog:VmPage
    {
        public VmTog Tog1 = new VmTog(1);
        public VmTog Tog2 = new VmTog(2);
        public VmInt type = new VmInt(0);
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtTip = new VmString();

        public VmFriendShipLog()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                UIKit.ClosePanel<UiFriendShipLog>();
            };
            Tog1.DelOnTog = (IsOn) =>
            {
                if (IsOn)
                {
                    type.Value = Tog1.Index;
                    UiCenter.Instance.ShowFriTributeLog(1);
                    UpdateVm();
                }
            };
            Tog2.DelOnTog = (IsOn) =>
            {
                // The second tab reacts only when switching from type 1. From type 0 or 3, turning
                // it on changes nothing.
                if (IsOn&&type.Value == 1)
                {
                    type.Value = Tog2.Index;
                    UiCenter.Instance.ShowFriTributeLog(2);
                    UpdateVm();
                }
            };
        }
        public void UpdateVm()
        {
            var ui = UIKit.GetPanel<UiFriendShipLog>();
            switch (type.Value)
            {
                case 1:
                    ui.Txt01.text = "日期";
                    ui.Txt02.text = "贡献奖励";
                    // The blue colour marks the active tab label and the grey colour marks the
                    // other one.
                    ui.TxtDate.color = new Color32(74, 121, 161, 255);
                    ui.TxtFri.color = new Color32(175, 175, 175, 255);
                    break;
                case 2:
                    ui.Txt01.text = "好友";
                    ui.Txt02.text = "累计贡献";
                    ui.TxtDate.color = new Color32( 175,175,175,255);
                    ui.TxtFri.color = new Color32(74, 121, 161, 255);
                    break;
                case 3:
                    ui.Txt01.text = "好友";
                    string strTip = TxtTip.Value;
                    // TxtTip must hold at least eight characters. For example, "ABCDEFGH" becomes
                    // "ABCD/EF/GH", and a shorter value makes Substring throw
                    // ArgumentOutOfRangeException.
                    ui.Txt02.text = strTip.Substring(0, 4) + "/" + strTip.Substring(4, 2)+ "/" + strTip.Substring(6, 2);
                    ui.TxtDate.color = new Color32( 175,175,175,255);
                    ui.TxtFri.color = new Color32(74, 121, 161, 255);
                    break;
            }
            for (int i = 0; i < ui.tempScrolls.Count; i++)
            {
                if (ui.tempScrolls[i])
                {
                    // Type 1 shows element 0, type 2 shows element 1 and type 3 shows element 2.
                    // Any other type hides them all.
                    ui.tempScrolls[i].gameObject.SetActive(type.Value == i + 1);
                }
            }
        }
    }
}
