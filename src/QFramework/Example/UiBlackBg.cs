/*
 * Black backdrop panel. On open it sends EventUnderUi with show true, moves to the front and fades
 * its Image to full opacity over half a second. On hide it sends show false.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;
using DG.Tweening;

namespace QFramework.Example
{
	public partial class UiBlackBgData : UIPanelData
	{
	}

	public partial class UiBlackBg : UIPanel
	{


		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBlackBgData ?? new UiBlackBgData();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{

			TypeEventSystem.Send(new EventUnderUi() { show = true });
            this.transform.SetAsLastSibling();
			// Kills any fade still running from an earlier open before the new one starts.
			this.GetComponent<Image>().DOKill();
			this.GetComponent<Image>().DOFade(1,0.5f);
        }
		
		protected override void OnShow()
        {
        }
		
		protected override void OnHide()
		{
			TypeEventSystem.Send(new EventUnderUi() { show = false });
		}
		
		protected override void OnClose()
        {
        }
	}
}
