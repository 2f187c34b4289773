/*
 * View model for the ranking panel. Its close handler calls SetEnable on the button and then hides
 * UiFriendShipRank rather than closing it.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmFriendShipRank:VmPage
    {
        public VmBtn BtnClose = new VmBtn();
        public VmFriendShipRank()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                UIKit.HidePanel<UiFriendShipRank>();
            };
        }

        public void UpdateVm(FriendTributeRankData friendTributeRankData)
        {
            
        }
    }
}
