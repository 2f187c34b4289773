/*
 * Fills an invited-friend row from ItemFriendMyInviteData: avatar name, nickname, formatted
 * creation time, and a button handler that only logs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmItemUiFriendMyInvite : VmBase
    {
        public VmString IconSprite = new VmString();
        public VmString TxtTime = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtLevel = new VmString();

        public VmBtn BtnClick = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            ItemFriendMyInviteData details = val as ItemFriendMyInviteData;

            IconSprite.Value = details.head_img;
            TxtName.Value = details.user_nickname;
            TxtTime.Value = CLMath.LongDateTimeToDateTimeString(details.create_time, "yyyy-MM-dd HH:mm:ss");
            string str = "";
            // Any is_withdraw other than 1 appends a grey (pending activation) tag to the
            // nickname.
            if (details.is_withdraw != 1)
            {
                str = "<color=#B6B6B6>（待激活）</color>";
                TxtName.Value = details.user_nickname + str;

            }
           

            // This handler only writes a log line; the view's SetItemData installs the listener
            // that opens the inviter panel.
            BtnClick.DelOnBtn = () =>
            {
                Debug.Log("好友详情");
            };
        }
    }
}
