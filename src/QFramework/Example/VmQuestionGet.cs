/*
 * Drives the reward popup shown after a right answer: ShowQuestionGet pushes UiQuestionGet, takes
 * the reward VmQuestionView computed, formats the tip and plays the right-answer sound. Closing
 * and claiming both pop the popup, send EventEndQuestion and clear DataMng.mQuestionTemp.data.
 * Only claiming decrements NumNpc[3] and hands the reward type and amount to VmHomeAnim.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmQuestionGet : VmBase
    {
        private EMSType mReward;

        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnGet = new VmBtn();  //领取奖励
        public VmString TxtGetTip = new VmString();

        public VmQuestionGet()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                BlackBg.Pop();
                TypeEventSystem.Send<EventEndQuestion>();
                DataMng.mQuestionTemp.data = null;
            };

            BtnGet.DelOnBtn = () =>
            {
                BlackBg.Pop();
                BtnGet.SetEnable();
                DataMng.mUserData.NumNpc[3]--;

                VmCenter.GetVm<VmHomeAnim>().ShowUi(mReward.type, mReward.num);
                TypeEventSystem.Send<EventEndQuestion>();
                DataMng.mQuestionTemp.data = null;
            };
        }
        
        public void ShowQuestionGet(QuestionAward questionAward)
        {
            BlackBg.Push<UiQuestionGet>(UILevel.PopUI);
            // The reward is the one VmQuestionView stored when it set up the question, so the tip
            // matches the amount promised there.
            mReward = VmQuestionView.mReward;
            string s = "";
            string num = mReward.num.ToString();

            // Coin amounts are formatted by CoinRate, and the other known types show the raw
            // number. An unknown type gets no unit label.
            switch (mReward.type)
            {
                case "coin":
                    s = "金币";
                    num = MonoSingleton<DataMng>.Instance.CoinRate(mReward.num);
                    break;
                case "diamond":
                    s = "钻石";
                    break;
                case "prosperity":
                    s = "繁荣度";
                    break;
            }

            TxtGetTip.Value = "恭喜获得" + num + s;
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.QuesRight);
        }
    }
}
