/*
 * Shows one invite step: how many invites it needs and the points it adds, with the points colored
 * by today's invite count. VmItemStepInvited formats both strings from an ItemInvite using
 * rich-text color tags, and UiItemStepInvited binds its two Text fields to them.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using DG.Tweening;

public class VmItemStepInvited : VmBase
{
    public VmString TxtPoint = new VmString();
    public VmString TxtInvited = new VmString();

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        // The item must be an ItemInvite; another type gives null and the next line throws.
        var mv = val as ItemInvite;

        TxtInvited.Value = string.Format("邀请{0}人", mv.invite_num);

        // Strict comparison: with today_invite_count 3, a step of 2 gets the first color and a
        // step of 3 the second.
        if (mv.invite_num < DataMng.mInfoJewelDraw.data.today_invite_count)
        {
            // The Text needs rich text enabled for the color tag to render rather than appear
            // literally.
            TxtPoint.Value = string.Format("<color=#D54236>{0}分</color>", mv.add_point);
        }
        else
        {
            TxtPoint.Value = string.Format("<color=#838382>{0}分</color>", mv.add_point);
        }


    }
}
public class UiItemStepInvited : UIElement
{
    public Text TxtPoint;
    public Text TxtInvited;

    public override string ComponentName => "UiItemShop";
    BindingSet<UiItemStepInvited, VmItemStepInvited> bindingSet;

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet<UiItemStepInvited, VmItemStepInvited>(viewmode as VmItemStepInvited);
        bindingSet.Bind(TxtPoint).For(v => v.text).To(vm => vm.TxtPoint.Value);
        bindingSet.Bind(TxtInvited).For(v => v.text).To(vm => vm.TxtInvited.Value);
        bindingSet.Build();
    }



}
