using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiLoginPhoneData : UIPanelData
	{
	}
}
