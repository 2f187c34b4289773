/*
 * Opens the UiHomeAnim panel above its siblings and starts the coin, diamond or prosperity
 * animation chosen by a string key; any other key leaves the panel open with no animation playing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CL;
using CL.Ugui; 

namespace QFramework.Example
{
    public class VmHomeAnim : VmBase
    {
        public void ShowUi(GetForRewardData data)
        {
            UiHomeAnim ui = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
            ui.transform.SetAsLastSibling();
            // Close type 5 makes the completion handler call ShowMustClose(5); coin amounts go
            // through GetCoinRate, while diamond and prosperity amounts are cast to long,
            // truncating toward zero.
            switch (data.award_type)
            {
                case "diamond":
                    UIKit.GetPanel<UiHomeAnim>().MoveDiamond((long)data.add_num, 5, 0);
                    break;
                case "coin":
                    UIKit.GetPanel<UiHomeAnim>().MoveCoin(DataMng.Instance.GetCoinRate(data.add_num), 5);
                    break;
                case "prosperity":
                    UIKit.GetPanel<UiHomeAnim>().MoveProsperity((long)data.add_num, 5);
                    break;
            }
        }
        public void ShowUi(string sign, float num, int type = 0)
        {
            UiHomeAnim ui = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
            ui.transform.SetAsLastSibling();
            // Close type 0 skips ShowMustClose; type only reaches MoveDiamond, as its jewel type.
            switch (sign)
            {
                case "diamond":
                    ui.MoveDiamond((long)num, 0, type);
                    break;
                case "coin":
                    ui.MoveCoin(DataMng.Instance.GetCoinRate(num), 0);
                    break;
                case "prosperity":
                    ui.MoveProsperity((long)num, 0);
                    break;
            }
        }
    }
}
