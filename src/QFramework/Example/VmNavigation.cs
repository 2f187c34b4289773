/*
 * View model for UiNavigation, whose back button pops Navigation and then re-enables itself
 * through SetEnable(true).
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
public class VmNavigation : VmBase
{
    public VmBtn  BtnBack = new VmBtn();

    public VmNavigation()
    {
        BtnBack.DelOnBtn = (()=> 
        {
            Navigation.Pop();
            BtnBack.SetEnable(true);
        });
    }
}
}
