/*
 * Navigation panel with one back button bound to VmNavigation. It also broadcasts EventUnderUi
 * messages through TypeEventSystem: show = true when opened or shown, and show = false when
 * hidden. On open it moves itself to the end of its sibling order.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;
using Loxodon.Framework.Views;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
public class UiNavigationData : UIPanelData
{
}
public class UiNavigation : UIPanel
{
    public const string Name = "UiNavigation";

    [SerializeField] public Button BtnBack;

    private UiNavigationData mPrivateData = null;

    BindingSet<UiNavigation,VmNavigation> bindingSet = null;

    protected override void ProcessMsg (int eventId,QMsg msg)
    {
    }
    protected override void OnInit(IUIData uiData = null)
    {
        mData = uiData as UiNavigationData ?? new UiNavigationData();
        bindingSet = this.CreateBindingSet<UiNavigation,VmNavigation>(VmCenter.GetVm<VmNavigation>());

        bindingSet.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value);  
        bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);

        bindingSet.Build();

    }

    protected override void OnOpen(IUIData uiData = null)
    {
        // Under a Unity canvas, later siblings draw over earlier ones, so this puts the panel in
        // front of any panel already open under the same parent.
        transform.SetAsLastSibling();
        TypeEventSystem.Send(new EventUnderUi(){
            show = true
        });
    }

	protected override void OnShow()
    {
        // Sends the same event as OnOpen, so showing the panel again after OnHide restores show =
        // true.
        TypeEventSystem.Send(new EventUnderUi(){show = true});
    }

	protected override void OnHide()
    {
         // Pairs with the show = true sent in OnOpen and OnShow.
         TypeEventSystem.Send(new EventUnderUi(){show = false});
    }

	protected override void OnClose() {
    }

    protected override void ClearUIComponents()
    {
        BtnBack = null;

        mData = null;
    }

    public UiNavigationData Data
    {
        get
        {
            return mData;
        }
    }

    UiNavigationData mData
    {
        get
        {
            return mPrivateData ?? (mPrivateData = new UiNavigationData());
        }
        set
        {
            mUIData = value;
            mPrivateData = value;
        }
    }
}
}
