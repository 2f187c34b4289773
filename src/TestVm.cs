/*
 * A procedure state that, on entering, runs the base entry logic and then opens two UI panels, the
 * second at the pop-up level so it sits above the first.
 */
using UnityEngine;
using Loxodon.Framework.ViewModels;
using GameFramework.Procedure;
using GameFramework.Fsm;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Bindings.Varieties;
using Loxodon.Framework.ViewModels.Converters;
using QFramework;
using QFramework.Example;

public class TestVm : MyProcedure
{
    private Loxodon.Framework.Binding.BindingServiceBundle bundle;
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);

        UIKit.OpenPanel<UiNewGameMain>();
        UIKit.OpenPanel<UiBottomToggles>(UILevel.PopUI);
    }
}
