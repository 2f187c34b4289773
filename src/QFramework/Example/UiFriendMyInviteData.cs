/*
 * Declares an empty panel data type that adds nothing to UIPanelData.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;

namespace QFramework.Example
{
    public class UiFriendMyInviteData : UIPanelData
    {
        
    }
}
