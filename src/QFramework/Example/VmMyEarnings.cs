/*
 * Holds the earnings panel's state as bindable strings, button models and a channel flag. The
 * constructor gives each button a click handler that opens a UiCenter view or only logs, and most
 * handlers re-enable their own button afterwards. UpdateVm refreshes the title, the channel flag
 * and the inviter name from DataMng.mInfoUser.
 */
using QFramework;
using UnityEngine;
namespace QFramework.Example
{
    public class VmMyEarnings : VmBase
    {
        #region 属性

        public VmString TxtTitle = new VmString();  // 标题文本

        public VmString TxtMyFriendNum = new VmString();  // 我的好友数量文本
        public VmBtn BtnMyFriend = new VmBtn();    // 我的好友按钮

        public VmBtn BtnInviteFriend = new VmBtn();   // 邀请好友按钮

        public VmString TxtMyScoreNum = new VmString();   // 我的评分数值文本
        public VmBtn BtnMyScore = new VmBtn();   // 我的评分按钮

        public VmBtn BtnUpgrade = new VmBtn();   // 升级渠道按钮

        public VmString TxtEarnings = new VmString();  // 预期收益文本
        public VmString TxtTip = new VmString();  // 新手须知文本

        public VmBtn BtnCall = new VmBtn();   // 联系我的邀请人按钮
        public VmBtn BtnMyInviter = new VmBtn();  // 我的邀请人按钮

        public VmString IconInviter = new VmString(); // 我的邀请人头像
        public VmString InviterName = new VmString(); // 我的邀请人姓名

        public VmString HeadIcon = new VmString();//信息头像
        public VmBool Is_Show_Channel = new VmBool();
        #endregion

        #region 构造方法
        public VmMyEarnings()
        {
            BtnMyFriend.DelOnBtn = delegate () {
                Debug.Log("我的好友");
                UiCenter.Instance.ShowFriendMyInvite(1,1);
                BtnMyFriend.Interactable.Value = true;
            };
            BtnInviteFriend.DelOnBtn = delegate () {
                Debug.Log("邀请好友");
                // The button model itself is handed to ShowInviteFriend, and unlike the other
                // handlers this one does not set its Interactable back to true here.
                UiCenter.Instance.ShowInviteFriend(BtnInviteFriend);
            };
            BtnMyScore.DelOnBtn = delegate () {
                Debug.Log("我的评分");
                BtnMyScore.Interactable.Value = true;
            };
            BtnUpgrade.DelOnBtn = delegate () {
                Debug.Log("升级渠道");
                BtnUpgrade.Interactable.Value = true;
            };
            BtnCall.DelOnBtn = delegate () {
                Debug.Log("联系我的邀请人");
                UiCenter.Instance.ShowMyInviter();
                BtnCall.Interactable.Value = true;
            };
            BtnMyInviter.DelOnBtn = delegate () {
                Debug.Log("联系我的邀请人");
                UiCenter.Instance.ShowMyInviter();
                BtnMyInviter.Interactable.Value = true;
            };
        }

        #endregion

        #region 其他方法
        public void UpdateVm()
        {
            // Both the title and Is_Show_Channel test is_show_channel == 1. Any other value, such
            // as 0 or 2, gives the second title and false, which hides the upgrade button's parent
            // in UiMyEarnings.
            TxtTitle.Value = DataMng.mInfoUser.data.is_show_channel == 1 ? "渠道收益" : "我的好友";
            Is_Show_Channel.Value = DataMng.mInfoUser.data.is_show_channel == 1 ? true : false;
            // A null or empty nickname is replaced by a placeholder string, so the bound text is
            // never left blank.
            InviterName.Value = DataMng.mInfoUser.data.invite_info.user_nickname.IsNotNullAndEmpty()? DataMng.mInfoUser.data.invite_info.user_nickname :"暂无邀请人";
        }
        #endregion
    }
}
