/*
 * Fills a warehouse snack entry from an ItemWerehouse and picks the decompose button's behaviour.
 * An item with a description opens a text tip whose callback leads to the rare food screen. Any
 * other item opens the decompose screen when at least one is owned, or shows a toast otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmItemWerehouse : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtNameAndNum = new VmString();
        public VmBool OnSetMaterial = new VmBool(false);
        public VmBool OnSetMaterialNo = new VmBool(false);
        public VmBtn BtnDecomp = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemWerehouse;
            Icon.Value = item.thumb;
            // For example, goods_name A with foods_num 3 gives A:3.
            TxtNameAndNum.Value = $"{item.goods_name}:{item.foods_num}";
            // Only the default-material flag is raised here, so the icon keeps its plain material.
            OnSetMaterialNo.Value = true;
            if (StringExtention.IsNotNullAndEmpty(item.description))
            {
                // Only this branch sets Interactable; the other branch leaves it unchanged until a
                // press.
                BtnDecomp.Interactable.Value = true;
                BtnDecomp.DelOnBtn = () =>
                {
                    Debug.Log("稀有小吃详情");
                    // The call passes the description, the goods name, a callback that opens the
                    // rare food screen, true, and the label 去烹饪 (go cook).
                    VmCenter.GetVm<VmTxtTip>().InitTxtTip(item.description, item.goods_name, new CallBack(() => {
                        UiCenter.Instance.ShowRareFood();
                    }), true, "去烹饪");
                    BtnDecomp.Interactable.Value = true;
                };
            }
            else
            {
                BtnDecomp.DelOnBtn = () =>
                {
                    Debug.Log("普通小吃分解");
                    // A count of zero or less shows the toast 你还没有此小吃 (you don't have this snack
                    // yet) instead of opening decompose.
                    if (item.foods_num>0)
                    {
                        UiCenter.Instance.ShowDecompose(item);
                    }
                    else
                    {
                        UiCenter.Instance.ShowToast("你还没有此小吃");
                    }
                    
                    BtnDecomp.Interactable.Value = true;
                };
            }
        }
    }
}
