/*
 * An empty panel-data type for the loading panel, adding no members to UIPanelData.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework.Example;

namespace QFramework.Example
{
    public class UiLoadingData : UIPanelData
    {
    }
}
