/*
 * Runs one quiz question. ShowQuestionView pushes UiQuestionView, unchecks both answer toggles and
 * calls GetData with the index saved in PlayerPrefs under "QuesId". GetData loads the question
 * bank from a Resources JSON asset on first use and shows the question, its options and the reward
 * promised for a right answer. It stores that reward in a static field for VmQuestionGet. Picking
 * a toggle compares its index with GetRightIndex, then either opens the reward popup or ends the
 * quiz with a toast, and in every case advances the saved index by one.
 */
using System;
using TinyJson;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmQuestionView : VmBase
    {
        /// <summary>
        /// Static so VmQuestionGet can read the reward after this view has been popped.
        /// </summary>
        public static EMSType mReward;
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtTip = new VmString();
        public VmString TxtQuestion = new VmString();

        public VmList mList = new VmList();
        public VmTog tog01 = new VmTog(0);
        public VmTog tog02 = new VmTog(1);

        public VmQuestionView()
        {
            // Closing without answering ends the quiz but leaves the saved question index
            // unchanged, so the same question appears next time.
            BtnClose.DelOnBtn = () => { 
                TypeEventSystem.Send<EventEndQuestion>();
                BlackBg.Pop(); 
            };
            //选择回答
            tog01.DelOnTog = (IsOn) =>
            {
                // Only the checked event acts, so the unchecked event fired when ShowQuestionView
                // resets the toggles is ignored.
                if (IsOn)
                {
                    if (DataMng.mQuesLocal.data.questions.Count != 0)
                    {
                        // A right answer does not send EventEndQuestion here; the reward popup
                        // sends it when it is closed or claimed.
                        if (tog01.Index == GetRightIndex())
                        {
                            Debug.Log("正确的");
                            BlackBg.Pop();
                            VmCenter.GetVm<VmQuestionGet>().ShowQuestionGet(DataMng.mQuesLocal.data.award);
                        }
                        else
                        {
                            Debug.Log("错误的");
                            TypeEventSystem.Send<EventEndQuestion>();
                            BlackBg.Pop();
                            Singleton<UiCenter>.Instance.ShowToast("回答错误");
                        }
                    }
                    else
                    {
                        if (tog01.Index == GetRightIndex())
                        {
                            Debug.Log("正确的");
                            BlackBg.Pop();
                        }
                        else
                        {
                            Debug.Log("错误的");
                            TypeEventSystem.Send<EventEndQuestion>();
                            BlackBg.Pop();
                            Singleton<UiCenter>.Instance.ShowToast("回答错误");
                        }
                    }

                    // The index is advanced after GetRightIndex has run, because GetRightIndex
                    // reads the saved index itself. With QuesId 4, for example, the answer is
                    // checked against question 4 and the next showing uses question 5.
                    int num = PlayerPrefs.GetInt("QuesId", 0);
                    num++;
                    PlayerPrefs.SetInt("QuesId", num);
                }
            };

            tog02.DelOnTog = (IsOn) =>
            {
                if (IsOn)
                {
                    if (DataMng.mQuesLocal.data.questions.Count != 0)
                    {
                        if (tog02.Index == GetRightIndex())
                        {
                            Debug.Log("正确的");
                            BlackBg.Pop();
                            VmCenter.GetVm<VmQuestionGet>().ShowQuestionGet(DataMng.mQuesLocal.data.award);
                        }
                        else
                        {
                            Debug.Log("错误的");
                            TypeEventSystem.Send<EventEndQuestion>();
                            BlackBg.Pop();
                            Singleton<UiCenter>.Instance.ShowToast("回答错误");
                        }
                    }
                    else
                    {
                        if (tog02.Index == GetRightIndex())
                        {
                            Debug.Log("正确的");
                            BlackBg.Pop();
                        }
                        else
                        {
                            Debug.Log("错误的");
                            TypeEventSystem.Send<EventEndQuestion>();
                            BlackBg.Pop();
                            Singleton<UiCenter>.Instance.ShowToast("回答错误");
                        }
                    }

                    int num = PlayerPrefs.GetInt("QuesId", 0);
                    num++;
                    PlayerPrefs.SetInt("QuesId", num);
                }
            };
        }

        public void ShowQuestionView()
        {
            BlackBg.Push<UiQuestionView>(UILevel.PopUI);

            tog01.Interactable.Value = false;
            tog02.Interactable.Value = false;

            GetData(PlayerPrefs.GetInt("QuesId", 0));
        }

        public void GetData(int quesId)
        {
            // The bank is parsed only while mQuesLocal.data is still null, and is reused after
            // that.
            if (DataMng.mQuesLocal.data == null)
            {
                TextAsset _textAsset = Resources.Load("TxtAssets/ques") as TextAsset;
                Debug.Log(_textAsset.text);
                DataMng.mQuesLocal = JsonUtility.FromJson<QuestionLocal>(_textAsset.text);
            }

            // An index past the end wraps to 0 and is saved, so with 10 questions a stored 10
            // shows question 0.
            if (quesId >= DataMng.mQuesLocal.data.questions.Count)
            {
                quesId = 0;
                PlayerPrefs.SetInt("QuesId", 0);
            }
            
            string s = "";
            TxtQuestion.Value = DataMng.mQuesLocal.data.questions[quesId].question;

            // The reward comes from GetNpcReward(3), the same index whose count VmQuestionGet
            // decrements on claim.
            mReward = MonoSingleton<DataMng>.Instance.HomeIndex.GetNpcReward(3);
            string num = mReward.num.ToString();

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

            // The rich-text color tag shows the amount and unit in red.
            TxtTip.Value = "答对获得<color=#ff0b0b>" + num + s + "</color>";

            mList.SetListItem<ItemQuestionInfo, VmItemQuestionInfo>(DataMng.mQuesLocal.data.questions[quesId].option);
        }
        
        public int GetRightIndex()
        {
            // Returns the position of the first option with type 1 in the question at the saved
            // index, or 0 when no option has type 1. Only positions 0 and 1 can match a toggle.
            for (int i = 0; i < DataMng.mQuesLocal.data.questions[PlayerPrefs.GetInt("QuesId", 0)].option.Count; i++)
            {
                if (DataMng.mQuesLocal.data.questions[PlayerPrefs.GetInt("QuesId", 0)].option[i].type == 1)
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
