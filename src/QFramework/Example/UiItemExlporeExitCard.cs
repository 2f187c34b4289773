/*
 * A view for the reward card on the exploration exit screen. It binds one icon GameObject and one
 * count Text for each reward kind (coin, diamond, prosperity) to the VmItemExlporeExitCard fields
 * of the same name. The VM turns on only the group that matches the item's type, so this view just
 * mirrors those flags and strings.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
    public class UiItemExlporeExitCard : UIElement
    {
        public Text TxtRewardCoinNum;
        public Text TxtRewardDiamondNum;
        public Text TxtRewardProsperityNum;

        public GameObject GoCoin;
        public GameObject GoDiamond;
        public GameObject GoProsperity;



        private BindingSet<UiItemExlporeExitCard, VmItemExlporeExitCard> bindingSet;



        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName => "UiItemExlporeExitCard";
        /// <summary>
        /// The cast yields null for a VM of any other type, which leaves the set with no source.
        /// Each pair binds a group's active flag next to its count text, and Build runs last to
        /// activate them all.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemExlporeExitCard, VmItemExlporeExitCard>(viewmode as VmItemExlporeExitCard);
            bindingSet.Bind(GoCoin).For(v => v.activeSelf).To(vm => vm.GoCoin.Value);
            bindingSet.Bind(TxtRewardCoinNum).For(v => v.text).To(vm => vm.TxtRewardCoinNum.Value);

            bindingSet.Bind(GoDiamond).For(v => v.activeSelf).To(vm => vm.GoDiamond.Value);
            bindingSet.Bind(TxtRewardDiamondNum).For(v => v.text).To(vm => vm.TxtRewardDiamondNum.Value);

            bindingSet.Bind(GoProsperity).For(v => v.activeSelf).To(vm => vm.GoProsperity.Value);
            bindingSet.Bind(TxtRewardProsperityNum).For(v => v.text).To(vm => vm.TxtRewardProsperityNum.Value);
            bindingSet.Build();
        }
    }
}
