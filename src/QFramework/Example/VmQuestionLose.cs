/*
 * Drives the wrong-answer popup: ShowQuestionLose pushes UiQuestionLose and plays the wrong-answer
 * sound. Close and OK do the same steps: call SetEnable on the button, pop the popup, send
 * EventEndQuestion and clear DataMng.mQuestionTemp.data.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmQuestionLose : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOk = new VmBtn();

        public VmQuestionLose()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                BlackBg.Pop();
                TypeEventSystem.Send<EventEndQuestion>();
                DataMng.mQuestionTemp.data = null;
            };

            BtnOk.DelOnBtn = () =>
            {
                BtnOk.SetEnable();
                BlackBg.Pop();
                TypeEventSystem.Send<EventEndQuestion>();
                DataMng.mQuestionTemp.data = null;
            };
        }

        public void ShowQuestionLose()
        {
            BlackBg.Push<UiQuestionLose>(UILevel.PopUI);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.QuesWrong);
        }
    }
}
