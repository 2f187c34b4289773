/*
 * Empty panel data type for the wheel tip panel.
 */
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.Events;

namespace QFramework.Example
{
    public class UiLuckyWheelTipData : UIPanelData
    {

    }
}
