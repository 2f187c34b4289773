/*
 * UIPanelData subtype with no fields of its own, named for UiMyInvitecode.
 */
using UnityEngine;
using UnityEngine.UI;
namespace QFramework.Example
{
    public class UiMyInvitecodeData : UIPanelData
    {
    }
}
