/*
 * View-model for one card on the exploration board, driven by the item's Step. At 0 the card is
 * face-down, at 1 it is flipping, and at 2 it is revealed. SetItem swaps position and rotation
 * with the view through bound vectors. It then chooses which reward container and the background
 * show, based on Step, type and the current y rotation. The open button moves an unopened card to
 * Step 1, hands the item and this VM to PdRiskSelOne, and sends an event that switches the
 * procedure.
 */
using UnityEngine;
namespace QFramework.Example
{
    public class VmItemExporeCard : VmBase
    {
        /// <summary>
        /// The containers start hidden and the icons start shown, so visibility is decided by the
        /// container flags that SetItem sets.
        /// </summary>
        public VmBool GoCoin = new VmBool(false);
        public VmBool GoCoinIcon = new VmBool(true);
        public VmString TxtRewardCoinNum = new VmString();
        public VmBool GoDiamond = new VmBool(false);
        public VmBool GoDiamondIcon = new VmBool(true);
        public VmString TxtRewardDiamondNum = new VmString();
        public VmBool GoProsperity = new VmBool(false);
        public VmBool GoProsperityIcon = new VmBool(true);
        public VmString TxtRewardProsperityNum = new VmString();
        public VmBool GoBomb = new VmBool(false);
        public VmBool GoBombIcon = new VmBool(true);

        public VmBool GoBg = new VmBool(true);
        public VmBool GoCard = new VmBool(true);



        /// <summary>
        /// mVec3Rol flows to the view's euler angles. mVec3Pos is written by the view, through
        /// OneWayToSource, and read here.
        /// </summary>
        public VmVec3 mVec3Rol = new VmVec3();
        public VmVec3 mVec3Pos = new VmVec3();

        public VmBtn BtnOpen = new VmBtn();

        /// <summary>
        /// Static, so one value is shared by every card instance.
        /// </summary>
        public static float Speed = 3.0f;

        /// <summary>
        /// The click handler acts only while the item is at Step 0; later clicks return after
        /// SetEnable. Step is set to 1 before the event is sent, so a repeat click cannot start the
        /// procedure again. The draw view's back button and reward button are turned off first.
        /// </summary>
        public VmItemExporeCard()
        {
            BtnOpen.DelOnBtn = () =>
            {
                BtnOpen.SetEnable();
                ItemExlpore mItemExlpore = mItem as ItemExlpore;
                if (mItemExlpore.Step > 0) return;

                VmCenter.GetVm<VmExlporeDrawView>().ShowBtnBack.Value = false;
                VmCenter.GetVm<VmExlporeDrawView>().BtnGetReward.SetEnable(false);
                mItemExlpore.Step = 1;
                // The selection is handed over through static fields on PdRiskSelOne, which must
                // be set before the event that starts that procedure.
                PdRiskSelOne.mItemSel = mItemExlpore;
                PdRiskSelOne.mVmItemSel = this;
                TypeEventSystem.Send(new EventProcedure()
                {
                    Procedure = typeof(PdRiskSelOne)
                });
            };
        }


        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemExlpore item = val as ItemExlpore;
            // Copies the position the view last reported into the item. The rotation goes the
            // other way, and it must be set before the Step-1 check below reads its y.
            item.Vec3Pos = mVec3Pos.Value;
            mVec3Rol.Value = item.Vec3;
            // The card is clickable only when the item's CanTouch allows it, whatever its Step.
            BtnOpen.Interactable.Value = item.CanTouch;
            // Refreshes the count text for the item's type without changing visibility. A bomb has
            // no count, so nothing is written for it.
            switch (item.type)
            {
                case "coin":
                    TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(item.number);
                    break;
                case "diamond":
                    TxtRewardDiamondNum.Value = $"x{item.number}";
                    break;
                case "prosperity":
                    TxtRewardProsperityNum.Value = $"x{item.number}";
                    break;
            }

            // Step 0 is face-down: every reward container is hidden and the background is shown.
            if (item.Step == 0)
            {
                GoCoin.Value = false;
                GoDiamond.Value = false;
                GoProsperity.Value = false;
                GoBomb.Value = false;
                GoBg.Value = true;
            }
            else if (item.Step == 1)
            {
                // 确保 x 在 [-360, 360]
                float x = mVec3Rol.Value.y % 360;

                // 判断是否在 (-270, -90) 区间
                if (x < -90 && x > -270)
                {
                    // C# keeps the dividend's sign in %, so y = -180 gives -180, which lies in
                    // (-270, -90): the back is facing and GoBg is turned off. For y = -450 the
                    // result is -90, which is not strictly inside, so the else branch shows GoBg
                    // and the reward.
                    GoBg.Value = false;
                }
                else
                {
                    GoBg.Value = true;
                    // While the front faces, exactly one container is shown for a known type. An
                    // unknown type leaves the container flags as they were.
                    switch (item.type)
                    {
                        case "coin":
                            GoCoin.Value = true;
                            TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(item.number);
                            GoDiamond.Value = false;
                            GoProsperity.Value = false;
                            GoBomb.Value = false;
                            break;
                        case "diamond":
                            GoDiamond.Value = true;
                            TxtRewardDiamondNum.Value = $"x{item.number}";
                            GoCoin.Value = false;
                            GoProsperity.Value = false;
                            GoBomb.Value = false;
                            break;
                        case "prosperity":
                            GoProsperity.Value = true;
                            TxtRewardProsperityNum.Value = $"x{item.number}";
                            GoCoin.Value = false;
                            GoDiamond.Value = false;
                            GoBomb.Value = false;
                            break;
                        case "bomb":
                            GoBomb.Value = true;
                            GoProsperity.Value = false;
                            GoCoin.Value = false;
                            GoDiamond.Value = false;
                            break;
                    }

                }
            }

            // Step 2 is the settled, revealed state: the matching container is shown and GoBg is
            // off. An unknown type turns GoBg back on and hides every container.
            if (2 == item.Step)
            {
                switch (item.type)
                {
                    case "coin":
                        GoCoin.Value = true;
                        TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(item.number);
                        GoDiamond.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "diamond":
                        GoDiamond.Value = true;
                        TxtRewardDiamondNum.Value = $"x{item.number}";
                        GoCoin.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "prosperity":
                        GoProsperity.Value = true;
                        TxtRewardProsperityNum.Value = $"x{item.number}";
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "bomb":
                        GoBomb.Value = true;
                        GoProsperity.Value = false;
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        GoBg.Value = false;
                        break;
                    default:
                        GoBg.Value = true;
                        GoBomb.Value = false;
                        GoProsperity.Value = false;
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        break;
                }
            }

        }

    }
}
