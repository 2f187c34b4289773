/*
 * Shows a stand's cost and, for a stand still at level zero, a build marker. VmItemStand turns an
 * ItemStand into a price string and the ShowBuild flag; UiItemStand binds its price text, build
 * button and GoBuild object to those values in BindVm.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using DG.Tweening;

public class VmItemStand : VmBase
{
    public VmString TxtPrice = new VmString();
    public VmBtn BtnBuild = new VmBtn();
    public VmBool ShowBuild = new VmBool();

    /// <summary>
    /// ShowBuild is set to true for a stand with level zero and to false otherwise, so a reused
    /// view-model does not keep a previous value.
    /// </summary>
    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        // The cast gives null for a non-ItemStand item and the next line then throws, so only
        // ItemStand data may be passed.
        var mv = val as ItemStand;
        // Cost is printed with ToString, e.g. 1200 shows "1200".
        TxtPrice.Value = (mv.Cost).ToString();

        if( mv.Lv == 0)
        {
            ShowBuild.Value = true;
        }
        else
        {
            ShowBuild.Value = false;
        }
    }
}
public class UiItemStand : UIElement
{
    public Text TxtPrice;
    public Button BtnBuild;
    public GameObject GoBuild;
    BindingSet<UiItemStand, VmItemStand> bindingSet;

    public override string ComponentName => "UiItemStand";
    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        // BindVm must get a VmItemStand; the binding set is created from this cast.
        bindingSet = this.CreateBindingSet<UiItemStand, VmItemStand>(viewmode as VmItemStand);
        bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
        bindingSet.Bind(BtnBuild).For(v => v.interactable).To(vm => vm.BtnBuild.Interactable.Value);
        // The button's click goes to the VmBtn's OnBtn; VmItemStand sets no handler of its own on
        // it.
        bindingSet.Bind(BtnBuild).For(v => v.onClick).To(vm => vm.BtnBuild.OnBtn);
        // GoBuild's active state follows ShowBuild, which is true only when Lv is zero.
        bindingSet.Bind(GoBuild).For(v => v.activeSelf).To(vm => vm.ShowBuild.Value);
        bindingSet.Build();
    }

}
