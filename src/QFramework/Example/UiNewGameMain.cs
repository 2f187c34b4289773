/*
 * Hooks the panel into the UI lifecycle: Awake creates three empty tween sequences, and each open
 * calls InitGift to stamp the gift wait time and hide the gift button when its path ends.
 */
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using DG.Tweening;

namespace QFramework.Example
{
	/// <summary>
	/// Generate Id:c3ff990b-f44e-41a1-9e60-68c9ba45e4a5
	/// </summary>
	public partial class UiNewGameMain : UIPanel
	{
		BindingSet<UiNewGameMain,VmNewGameMain> bindingSet;

		private void Awake()
        {
			mCoinSequence = DOTween.Sequence();
			mDiamondSequence = DOTween.Sequence();
			mPPSequence = DOTween.Sequence();
        }

		protected override void OnOpen(IUIData uiData =null)
		{
			InitGift();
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
