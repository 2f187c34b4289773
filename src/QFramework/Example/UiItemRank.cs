/*
 * Shows one leaderboard row by writing item data straight into its Text and Image components.
 * BindVm adds no bindings, so SetItemData is the only path that fills the row. Only an item that
 * casts to ItemRank updates anything: the nickname, the 1-based position, a medal for the first
 * three rows, a value column formatted according to the rank view model's type, and the avatar.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static QFramework.Example.MonoSingleton<UiCore>;

namespace QFramework.Example
{
    public class UiItemRank : UIElement
    {
        private BindingSet<UiItemRank, VmItemRank> bindingSet;

        public CL.AsyncSpriteLoader Icon;
        public Text TxtIndex;
        public Text TxtName;
        public Text TxtVol;
        public Image ImgRank;
        public List<Sprite> sprites=new List<Sprite>();

        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {
          
        }

        public override string ComponentName
        {
            get { return "UiItemRank"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            ItemRank item = itemData as ItemRank;

            // A null item, or one of another type, leaves every component showing its previous
            // content.
            if (null != item) 
            {
                TxtName.text = item.user_nickname;
                TxtIndex.text = string.Format("{0}", itemIndex + 1);
                // Row index 0 displays as position 1. Indexes 0 to 2 pick sprites[itemIndex], so
                // the list needs at least three sprites, and every later row hides the medal.
                if (itemIndex >= 0 && itemIndex <= 2)
                {
                    ImgRank.gameObject.SetActive(true);
                    ImgRank.sprite = sprites[itemIndex];
                }
                else {
                    ImgRank.gameObject.SetActive(false);
                }
                // Type 0 formats prosperity through Coin2Str and type 1 shows amount with a
                // currency suffix. Any other type leaves TxtVol unchanged.
                switch (VmCenter.GetVm<VmRankView>().type.Value) {
                    case 0:
                    TxtVol.text = DataMng.Instance.Coin2Str (item.prosperity);
                    break;
                    case 1:
                    TxtVol.text = string.Format("{0}元",item.amount);
                    break;
                }

                Icon.SpriteName = item.head_img;
            }
        }
    }
}
