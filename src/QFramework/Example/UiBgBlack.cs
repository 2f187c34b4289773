/*
 * Plain backdrop panel. Its only work on open is SetAsLastSibling, which moves it to the end of
 * its parent's children so it draws above panels opened before it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using QFramework;

namespace QFramework.Example
{
	public partial class UiBgBlackData : UIPanelData
	{
	}
	public partial class UiBgBlack : UIPanel
	{

		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBgBlackData ?? new UiBgBlackData();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			this.transform.SetAsLastSibling();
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
