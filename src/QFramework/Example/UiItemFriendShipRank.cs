/*
 * Fills one row of a friend tribute ranking list directly from an ItemFriendTributeRank. The row's
 * position decides its decoration: the first three rows show a rank badge taken from the sprites
 * list by index, and later rows hide the badge. Every row shows its one-based place, the nickname,
 * the tribute total with a 元 suffix and the head image.
 */
using System.Collections.Generic;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Extensions;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;

namespace QFramework.Example
{
	public class UiItemFriendShipRank : UIElement
	{
		BindingSet<UiItemFriendShipRank, VmItemFriendShipRank> bindingSet;
		
		public AsyncSpriteLoader Icon;
		public UnityEngine.UI.Text TxtTotalNum;
		public UnityEngine.UI.Text TxtName;
		public UnityEngine.UI.Text TxtIndex;
		public UnityEngine.UI.Image ImgRank;
        /// <summary>
        /// Badge sprites in rank order; must hold at least three entries, since indexes 0 to 2 read
        /// from it directly.
        /// </summary>
        public List<Sprite> sprites = new List<Sprite>();
		
		private void Awake()
		{
		}
		
		 
		protected override void OnBeforeDestroy()
		{
			
		}
		public override string ComponentName
		{
			get { return "UiItemFriendShipRank";}
		}
		
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);

			
		}
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            //使用基类保存过来的item和index数据需要先保存
            base.SetItemData(itemData, itemIndex);

            ItemFriendTributeRank item = itemData as ItemFriendTributeRank;
            if (item != null)
            {
                // The three badge cases differ only by index: index 1 shows sprites[1], while
                // index 5 falls to default and hides the image. Hiding in the default case matters
                // when a row that showed a badge is given a later index.
                switch (itemIndex)
                {
                    case 0:
                        ImgRank.gameObject.SetActive(true);
                        ImgRank.sprite = sprites[itemIndex];
                        break;
                    case 1:
                        ImgRank.gameObject.SetActive(true);
                        ImgRank.sprite = sprites[itemIndex];
                        break;
                    case 2:
                        ImgRank.gameObject.SetActive(true);
                        ImgRank.sprite = sprites[itemIndex];
                        break;
                    default:
                        ImgRank.gameObject.SetActive(false);
                        break;

                }
                // Place is index plus one, so index 0 shows 1 and index 9 shows 10.
                TxtIndex.text = string.Format("{0}", itemIndex + 1);
                TxtName.text = item.user_nickname;
                TxtTotalNum.text = string.Format("{0}元", item.tribute_total);
                Icon.SpriteName = item.head_img;
            }

        }
	}
}
