/*
 * Fills one row of a friend tribute log list straight from the data item, not through bindings.
 * SetItemData first lets the base class keep the item and index. Then, when the item is an
 * ItemFriTributeLog, it writes the nickname, earnings and head image into the row's widgets.
 * BindVm only forwards to the base, and the lifecycle hooks are empty.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;

namespace QFramework.Example
{
    public class UiItemFriTributeLog : UIElement
    {
        public AsyncSpriteLoader Icon;
        public UnityEngine.UI.Text TxtName;
        public UnityEngine.UI.Text TxtLevel;
        public UnityEngine.UI.Text TxtId;



        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {

        }
        public override string ComponentName
        {
            get { return "UiItemUiFriendMyInvite"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);


        }
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            //使用基类保存过来的item和index数据需要先保存
            base.SetItemData(itemData, itemIndex);

            // Items of any other type are ignored, leaving whatever the row showed before; a
            // total_earning of 12.5 shows as 12.5元.
            ItemFriTributeLog item = itemData as ItemFriTributeLog;
            if (item != null)
            {
                TxtName.text = item.user_nickname;
                TxtLevel.text = string.Format("{0}元", item.total_earning);
                Icon.SpriteName = item.head_img;
                // TxtId is optional; a row with no ID text assigned skips it, otherwise an invite
                // code of ABC shows as ID:ABC.
                if (TxtId != null)
                {
                    TxtId.text = "ID:"+item.invite_code;
                }
            }
        }
        
    }
}
