/*
 * Declares an empty panel data type that carries no fields.
 */
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;

namespace QFramework.Example
{
    public class UiMyWathdrawData : UIPanelData
    {

    }
}
