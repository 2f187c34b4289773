/*
 * Displays one invited-friend row. BindVm binds avatar, time, name, level text and button to
 * VmItemUiFriendMyInvite. SetItemData then writes the same Text components straight from the
 * ItemFriendMyInviteData record and replaces the button's click listeners, so whichever path runs
 * last decides what is shown. Clicking the row opens the UiInviterInfo panel and hands the record
 * to VmInviterInfo.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemUiFriendMyInvite : UIElement
    {
        private BindingSet<UiItemUiFriendMyInvite, VmItemUiFriendMyInvite> bindingSet;
        public AsyncSpriteLoader Icon;
        public Text TxtTime;
        public Text TxtName;
        public Text TxtLevel;
        public Button BtnClick;

        void Awake()
        {
        }
        protected override void OnBeforeDestroy()
        {

        }

        public override string ComponentName
        {
            get
            {
                return "UiItemUiFriendMyInvite";
            }
        }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);

            bindingSet = this.CreateBindingSet<UiItemUiFriendMyInvite, VmItemUiFriendMyInvite>(viewmode as VmItemUiFriendMyInvite);

            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.IconSprite.Value);
            bindingSet.Bind(TxtTime).For(v => v.text).To(vm => vm.TxtTime.Value);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
            bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
            bindingSet.Build();
        }
        /// <summary>
        /// When itemData is not an ItemFriendMyInviteData, only the base call runs and the earlier
        /// values stay on screen.
        /// </summary>
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);

            ItemFriendMyInviteData details = itemData as ItemFriendMyInviteData;

            if (details != null)
            {
                TxtName.text = details.user_nickname;
                // create_time is turned by CLMath into a full date and time string.
                TxtTime.text = CLMath.LongDateTimeToDateTimeString(details.create_time, "yyyy-MM-dd HH:mm:ss");
                TxtLevel.text = "查看";
                string str = "";
                // Any is_withdraw other than 1, including 0, appends a grey rich-text tag reading
                // (pending activation) to the nickname.
                if (details.is_withdraw != 1)
                {
                    str = "<color=#B6B6B6>（待激活）</color>";
                    TxtName.text = details.user_nickname + str;

                }
                // Clearing first keeps a single listener. Without it, each SetItemData call would
                // add another, and one click would run once for every record this row has shown.
                BtnClick.onClick.RemoveAllListeners();
                BtnClick.onClick.AddListener(() =>
                {
                    Debug.Log("Btn Click");
                    // The panel is pushed first, and VmInviterInfo is then filled with the record
                    // captured for this row.
                    BlackBg.Push<UiInviterInfo>(UILevel.Common, null, UILevel.Common);
                    VmCenter.GetVm<VmInviterInfo>().UpdateFriend(details);
                });
                // head_img becomes the avatar sprite name, the same value the view model binds.
                Icon.SpriteName = details.head_img;
            }
        }
    }
}
