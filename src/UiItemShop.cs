/*
 * Shows one shop good and opens the buy dialog for it. VmItemShop copies the ModeItemShop fields
 * into bindable values in SetItem and keeps the item in MS for the buy click; UiItemShop binds its
 * icon loader, texts and buy button to those values. BindVm must get a VmItemShop, since the
 * binding set is built from that cast.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

public class VmItemShop : VmBase
{
    public VmString Icon = new VmString();
    public VmString TxtName = new VmString();
    public VmString TxtCost = new VmString();
    public VmBtn BtnBuy = new VmBtn();
    public VmInt GoodsID = new VmInt();
    /// <summary>
    /// Null until SetItem runs, and the buy click passes this object on to the buy dialog.
    /// </summary>
    public ModeItemShop MS;
    public override void SetItem(ItemBase val)
    {
        MS = val as ModeItemShop;
        TxtName.Value = MS.name;
        Icon.Value = MS.thumb;
        // The price becomes plain text, e.g. 150 shows "150".
        TxtCost.Value = string.Format("{0}", MS.price);
        GoodsID.Value = MS.goods_id;
    }

    public VmItemShop()
    {
        // The handler reads MS at click time, so a view-model reused for another good buys the
        // latest one.
        BtnBuy.DelOnBtn = () =>
        {
            BlackBg.Push<UiShopBuy>();
            VmCenter.GetVm<VmShopBuy>().ShopBuy(MS);
            // Leaves the buy button interactable once the dialog has been pushed.
            BtnBuy.Interactable.Value = true;
        };
    }
}
public class UiItemShop : UIElement
{
    public AsyncSpriteLoader Icon;
    public Text TxtName;
    public Text TxtCost;
    public Button BtnBuy;

    public override string ComponentName => "UiItemShop";
    BindingSet<UiItemShop, VmItemShop> bindingSet;

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet<UiItemShop, VmItemShop>(viewmode as VmItemShop);
        bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
        bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
        bindingSet.Bind(TxtCost).For(v => v.text).To(vm => vm.TxtCost.Value);
        bindingSet.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
        bindingSet.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
        // Build applies the bindings; ones declared after it are not part of this set.
        bindingSet.Build();
    }
}
