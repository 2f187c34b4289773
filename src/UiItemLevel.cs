/*
 * Shows one level-reward row: the level, the reward amount and a claim button whose state follows
 * the reward status. UiItemLevel fills its texts and button directly from the ItemLevel given to
 * SetItemData and sends the claim through WebCenter, while VmItemLevel maps the same data onto
 * bindable values. Both apply one status rule: CanGet enables the button and hides the blocking
 * layer, Have disables the button and hides it, and any other value disables the button and shows
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

using QFramework;
using CL;
using FrameWork;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

public class UiItemLevel : UIElement
{
    
    public Text TxtLevelNum;
    public Text txtLeveNumCant;
    public AsyncSpriteLoader IconReward;
    public AsyncSpriteLoader IconRewardCant;
    public Text TxtRewardNum;
    public Text TxtRewardNumCant;

    public Button BtnGetReward;

    public Transform TranCantGet;

    /// <summary>
    /// Stays -1 until SetItemData gives the row its list index.
    /// </summary>
    private int mItemDataIndex = -1;
    public override string ComponentName => "UiItemLevel";

    BindingSet<UiItemLevel, VmItemLevel> bsItemLv;

    public override void BindVm(VmBase viewmodel)
    {
        base.BindVm(viewmodel);

        bsItemLv = BehaviourBindingExtension.CreateBindingSet<UiItemLevel, VmItemLevel>(this, viewmodel as VmItemLevel);
    }

    /// <summary>
    /// 绑定所有ItemData数据和UI
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="itemIndex"></param>
    public override void SetItemData(ItemBase itemData, int itemIndex)
    {
        base.SetItemData(itemData, itemIndex);

        // The cast yields null for an item of another type and the following lines then throw, so
        // callers must pass an ItemLevel.
        ItemLevel details = itemData as ItemLevel;
        mItemDataIndex = itemIndex;
        // The same value goes to both the normal and the blocked text, e.g. level 7 shows "7" in
        // each, so whichever layer is visible reads correctly.
        TxtLevelNum.text = txtLeveNumCant.text =  string.Format("{0}",details.level);

        TxtRewardNum.text = TxtRewardNumCant.text = string.Format("{0}", details.number);
        switch (details.status)
        {
            case (int)ConstBookRewardStatus.CanGet:
                BtnGetReward.interactable = true;
                TranCantGet.transform.gameObject.SetActive(false);
                break;
            case (int)ConstBookRewardStatus.Have:
                BtnGetReward.interactable = false;
                TranCantGet.transform.gameObject.SetActive(false);
                break;
            default:
                BtnGetReward.interactable = false;
                TranCantGet.transform.gameObject.SetActive(true);
                break;
        }

        // Rows are reused for other items, so old listeners are cleared; otherwise one click would
        // send a reward request for each earlier SetItemData.
        BtnGetReward.onClick.RemoveAllListeners();
        BtnGetReward.onClick.AddListener(() => {
            Debug.Log("Get Level Reward.");
            // The lambda captures this call's details, so the request is for the row's current
            // item, not an earlier one.
            Singleton<WebCenter>.Instance.AsyncGetLevelReward(
                BtnGetReward,
                details
            );
        } );
    }
}

public class VmItemLevel : VmBase
{
    public ItemLevel itemLv;
    public VmString TxtLevelNum = new VmString();
    public VmString IconReward = new VmString();
    public VmString TxtRewardNum = new VmString();
    public VmBtn BtnGetReward = new VmBtn();

    /// <summary>
    /// Starts true so the blocked state shows until SetItem sets a status.
    /// </summary>
    public VmBool CantGetGo = new VmBool(true);

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        // Like the view, this needs an ItemLevel; another type gives null and the next line
        // throws.
        itemLv = val as ItemLevel;
        
        TxtLevelNum.Value = itemLv.level.ToString();
        TxtRewardNum.Value = itemLv.number.ToString();
        
        switch (itemLv.status)
        {
            case (int)ConstBookRewardStatus.CanGet:
                BtnGetReward.Interactable.Value = true;
                CantGetGo.Value = false;
                break;
            case (int)ConstBookRewardStatus.Have:
                BtnGetReward.Interactable.Value = false;
                CantGetGo.Value = false;
                break;
            default:
                BtnGetReward.Interactable.Value = false;
                CantGetGo.Value = true;
                break;
        }
        // The click handler only logs; claiming happens through UiItemLevel's own button listener.
        BtnGetReward.DelOnBtn = () =>
        {
            Debug.Log("Get Level Reward.");
        };
    }



}
