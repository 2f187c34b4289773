/*
 * Declares UiSnackDrawData as a subclass of UIPanelData with no members of its own, so it carries
 * only what the base type defines.
 */
using Coffee.UIExtensions;
using DG.Tweening;
using GameFramework;
using GameFramework.Event;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityGameFramework.Runtime;
using Image = UnityEngine.UI.Image;

namespace QFramework.Example
{
    public class UiSnackDrawData : UIPanelData
    {
    }
}
