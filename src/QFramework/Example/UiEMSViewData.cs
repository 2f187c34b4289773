/*
 * Empty panel data type for the EMS view.
 */
using Loxodon.Framework.Binding.Builder;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiEMSViewData : UIPanelData
    {
    }
}
