/*
 * View model for the rank page, where two toggles choose between ranking types 0 and 1. Each
 * toggle, when checked, stores its index in type and calls UpdateVm with DataMng.mRankInfo.
 * UpdateVm then turns the chosen type into the page state and writes it back into the shared rank
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using static ServerType;
using System;
using QFramework;
using CL;
using HS;

namespace QFramework.Example
{
    public class VmRankView : VmPage
    {
        public VmBool IsView0 = new VmBool();
        public VmBool IsView1 = new VmBool();

        public VmList mList = new VmList();
        public VmBtn BtnClose = new VmBtn();

        public VmTog TogOne = new VmTog(0);
        public VmTog TogTwo = new VmTog(1);

        public VmInt type = new VmInt();
        
        public VmString TxtUserScoreOrCash = new VmString();

        public VmRankView()
        {
            BtnClose.DelOnBtn = () => { BlackBg.Pop(); };

            TogOne.DelOnTog = (IsOn) => 
            {
                if (IsOn)
                {
                    type.Value = TogOne.Index;
                    UpdateVm(DataMng.mRankInfo);
                }
            };

            TogTwo.DelOnTog = (IsOn) => 
            {
                if (IsOn)
                {
                    type.Value = TogTwo.Index;
                    UpdateVm(DataMng.mRankInfo);
                }
            };
        }

        public void UpdateVm(InfoRank info)
        {
            // Types 0 and 1 each write the type into DataMng.mRankInfo.data and show exactly one
            // of the two views through IsView0 and IsView1. They also set the score label: coin
            // earnings for type 0, total earnings for type 1. Any other value changes nothing.
            switch (type.Value)
            {
                case 0:
                    DataMng.mRankInfo.data.type = type.Value;
                    IsView0.Value = true;
                    IsView1.Value = false;
                    TxtUserScoreOrCash.Value = "累计金币收益";
                    break;
                case 1:
                    DataMng.mRankInfo.data.type = type.Value;
                    IsView0.Value = false;
                    IsView1.Value = true;
                    TxtUserScoreOrCash.Value = "累计收益";
                    break;
                default:
                    break;
            }
        }
    }
}
