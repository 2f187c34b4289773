/*
 * View-model type holding a float timer value and an overridable DelOnTimer hook that does nothing
 * here.
 */
using UnityEngine;

public class VmTimer : VmBase
{
    public virtual void DelOnTimer()
    {

    }

    public VmFloat MyTimer = new VmFloat();
}
