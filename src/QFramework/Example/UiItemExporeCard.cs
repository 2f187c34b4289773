/*
 * The view for a single card on the exploration draw board. It binds the card's own active state,
 * one container, icon and count for each reward kind, a bomb container and icon, and a background
 * object to VmItemExporeCard. It also binds the transform rotation to the VM, and feeds the
 * transform position back into the VM. The open button's click and interactable state go to the
 * VM's BtnOpen, whose handler starts the card-selection procedure. The VM reads the bound rotation
 * and position during SetItem to choose which face to show.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
    public class UiItemExporeCard : UIElement
    {
        public Button BtnOpen;
        public Text TxtRewardCoinNum;
        public Text TxtRewardDiamondNum;
        public Text TxtRewardProsperityNum;
        public Transform TranCoin;
        public Transform TranDiamond;
        public Transform TranProsperity;
        public Transform TranBomb;
        public GameObject GoIconBomb;
        public GameObject GoIconCoin;
        public GameObject GoIconDiamond;
        public GameObject GoIconProsperity;
        public GameObject GoBg;

        private BindingSet<UiItemExporeCard, VmItemExporeCard> bindingSet;

        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName => "UiItemExporeCard";

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemExporeCard, VmItemExporeCard>(viewmode as VmItemExporeCard);
            // The whole card is hidden or shown through GoCard, apart from the per-reward
            // containers below.
            bindingSet.Bind(gameObject).For(v => v.activeSelf).To(vm => vm.GoCard.Value);
            bindingSet.Bind(TranCoin.gameObject).For(v => v.activeSelf).To(vm => vm.GoCoin.Value);
            bindingSet.Bind(GoIconCoin).For(v => v.activeSelf).To(vm => vm.GoCoinIcon.Value);
            bindingSet.Bind(TxtRewardCoinNum).For(v => v.text).To(vm => vm.TxtRewardCoinNum.Value);

            bindingSet.Bind(TranDiamond.gameObject).For(v => v.activeSelf).To(vm => vm.GoDiamond.Value);
            bindingSet.Bind(GoIconDiamond).For(v => v.activeSelf).To(vm => vm.GoDiamondIcon.Value);
            bindingSet.Bind(TxtRewardDiamondNum).For(v => v.text).To(vm => vm.TxtRewardDiamondNum.Value);

            bindingSet.Bind(TranProsperity.gameObject).For(v => v.activeSelf).To(vm => vm.GoProsperity.Value);
            bindingSet.Bind(GoIconProsperity).For(v => v.activeSelf).To(vm => vm.GoProsperityIcon.Value);
            bindingSet.Bind(TxtRewardProsperityNum).For(v => v.text).To(vm => vm.TxtRewardProsperityNum.Value);

            bindingSet.Bind(TranBomb.gameObject).For(v => v.activeSelf).To(vm => vm.GoBomb.Value);
            bindingSet.Bind(GoIconBomb).For(v => v.activeSelf).To(vm => vm.GoBombIcon.Value);

            bindingSet.Bind(GoBg.gameObject).For(v => v.activeSelf).To(vm => vm.GoBg.Value);
            // The VM writes the card's euler angles from the item's Vec3, and its SetItem reads
            // the y angle back to decide whether the back is showing while the card flips.
            bindingSet.Bind(transform).For(v => v.eulerAngles).To(vm => vm.mVec3Rol.Value);
            // OneWayToSource sends data from view to VM: the VM's mVec3Pos follows the transform's
            // position, and SetItem copies it into the item's Vec3Pos.
            bindingSet.Bind(transform).For(v => v.position).To(vm => vm.mVec3Pos.Value).OneWayToSource();
            // Clicks run the VM's OnBtn, which sends control to the DelOnBtn handler set in the
            // VmItemExporeCard constructor.
            bindingSet.Bind(BtnOpen).For(v => v.onClick).To(vm => vm.BtnOpen.OnBtn);
            bindingSet.Bind(BtnOpen).For(v => v.interactable).To(vm => vm.BtnOpen.Interactable.Value);

            bindingSet.Build();
        }
    }
}
