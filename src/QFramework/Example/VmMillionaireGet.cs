/*
 * Drives the reward popup. ShowMillionaireGet opens the panel and fills the icon and text from the
 * amount. The close and get buttons each send EventEndTuHao and hide the panel, and get also plays
 * the collection animation. mNumber carries the amount from the show call to ShowAnim, so
 * ShowMillionaireGet must run first.
 */
using UnityEngine; using QFramework;
using Loxodon.Framework.Binding; using Loxodon.Framework.Binding.Builder; using UnityEngine.UI;using Loxodon.Framework.Binding;
using TMPro; using System;

namespace QFramework.Example {
    public class VmMillionaireGet:VmBase
    {
        public float mNumber = 0;
        public VmString Icon = new VmString();
        public VmString TxtGetNum = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnGet = new VmBtn();
        public string getType = "";
        
        public VmMillionaireGet() {
            BtnClose.DelOnBtn = () => {
                TypeEventSystem.Send(new EventEndTuHao());
                BtnClose.SetEnable(true);
                UIKit.HidePanel<UiMillionaireGet>();
                
            };
            BtnGet.DelOnBtn = () => {
                TypeEventSystem.Send(new EventEndTuHao());
                BtnGet.SetEnable(true);
                UIKit.HidePanel<UiMillionaireGet>();
                ShowAnim();
            };
        }
        public void ShowMillionaireGet(float num, string type) {
            BlackBg.Pop();
            UIKit.OpenPanel<UiMillionaireGet>(UILevel.PopUI);
            mNumber = num;
            getType = "钻石";
            Icon.Value = "zuanshi_da";
            // With num 12.5, the text reads the fixed label followed by +12.5.
            TxtGetNum.Value = string.Format("{0}+{1}", getType, num);
            CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetReward);
        }
        public void ShowAnim() {
            UiHomeAnim homeAnim = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
            homeAnim.transform.SetAsLastSibling();
            // Both casts truncate the float, so 12.9 adds 12 to the counter and passes 12 to
            // MoveDiamond.
            DataMng.mUserData.NumAdd[2] += (int)mNumber;
            homeAnim.MoveDiamond((long)mNumber, 6, 3);
            CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetDiamond);
        }

    }
}
