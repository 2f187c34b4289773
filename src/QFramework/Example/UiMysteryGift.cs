/*
 * Supplies UiMysteryGift's data type and lifecycle hooks; only OnInit does work, storing the
 * passed data or a new empty one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:7f56db5a-cd93-45f0-ba29-aef17e287bda
	public partial class UiMysteryGiftData : UIPanelData
	{
		
	}

	public partial class UiMysteryGift
	{
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMysteryGiftData ?? new UiMysteryGiftData();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}
	}
}
