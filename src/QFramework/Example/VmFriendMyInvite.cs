/*
 * Holds the shared state for the friend-invite panel and the handlers its controls call. Each tab
 * toggle, when switched on, stores its index in type, asks UiCenter to show that tier's list, and
 * calls UpdateVm to show the matching scroll. Only the first tab shows the search button. Search
 * pushes the search panel and resets its VM, and UpdateFriCount fills the three count texts from
 * an invite reply.
 */
using System;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
    public class VmFriendMyInvite : VmPage
    {
        public VmBtn BtnClose = new VmBtn();
        /// <summary>
        /// The constructor argument becomes Index, which the handlers copy into type; indexes 1 to
        /// 3 select tempScrolls entries 0 to 2.
        /// </summary>
        public VmTog TogOne = new VmTog(1);
        public VmTog TogTwo = new VmTog(2);
        public VmTog TogThree = new VmTog(3);
        public VmInt type = new VmInt(0);
        public VmInt last_type = new VmInt(0);
        public VmBtn BtnMyInviter = new VmBtn();
        public VmString TxtTips = new VmString();
        public VmString TxtCount1 = new VmString();
        public VmString TxtCount2 = new VmString();
        public VmString TxtCount3 = new VmString();
        public VmBtn BtnSearch = new VmBtn();
        public VmBool ShowSearchBtn = new VmBool();

        public VmFriendMyInvite()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable(true);
                UIKit.ClosePanel<UiFriendMyInvite>();
            };
            TogOne.DelOnTog = IsOn =>
            {
                if (IsOn)
                {
                    type.Value = TogOne.Index;
                    last_type.Value = TogOne.Index;
                    UiCenter.Instance.ShowFriendMyInvite(type.Value, 1);
                    UpdateVm();
                    ShowSearchBtn.Value = true;
                }
            };
            TogTwo.DelOnTog = IsOn =>
            {
                if (IsOn)
                {
                    type.Value = TogTwo.Index;
                    last_type.Value = TogOne.Index;
                    UiCenter.Instance.ShowFriendMyInvite(type.Value, 1);
                    UpdateVm();
                    ShowSearchBtn.Value = false;
                }
            };
            TogThree.DelOnTog = IsOn =>
            {
                if (IsOn)
                {
                    type.Value = TogThree.Index;
                    // Unlike the first two tabs, this one passes 0 as the second argument to
                    // ShowFriendMyInvite.
                    UiCenter.Instance.ShowFriendMyInvite(type.Value, 0);
                    UpdateVm();
                    ShowSearchBtn.Value = false;
                }
            };
            BtnMyInviter.DelOnBtn = () =>
            {
                UiCenter.Instance.ShowMyInviter();
                BtnMyInviter.Interactable.Value = true;
            };
            BtnSearch.DelOnBtn = () =>
            {
                Navigation.Push<UiFriendSearch>(UILevel.Common);
                VmCenter.GetVm<VmFriendSearch>().UpdateVm();
            };
        }

        public async void UpdateVm()
        {
            // OpenPanel is used here to get the panel instance that owns tempScrolls.
            var inviteList = UIKit.OpenPanel<UiFriendMyInvite>();
            for (var i = 0; i < inviteList.tempScrolls.Count; i++)
            {
                // Unity's implicit bool check skips entries that are null or destroyed. Example:
                // type 2 activates entry 1 and hides entries 0 and 2, while type 0 hides them all.
                if (inviteList.tempScrolls[i])
                {
                    inviteList.tempScrolls[i].gameObject.SetActive(type.Value == i + 1);
                }
            }
        }

        public void UpdateFriCount(FriendMyInvite info)
        {
            TxtCount1.Value = $"{info.data.one_count}";
            TxtCount2.Value = $"{info.data.two_count}";
            TxtCount3.Value = $"{info.data.three_count}";
        }
    }
}
