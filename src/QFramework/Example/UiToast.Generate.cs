/*
 * Shows a short toast: its text is bound to a VmToast value, and each open replays a rise
 * animation on a child object. OnOpen hides the child and starts a two-second tween that moves it
 * 1.5 units up from the start anchor. ReszieTxt runs 0.1 seconds later to show the child and
 * rebuild its layout, and the tween's completion hides the child again.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	// Generate Id:8e9ba172-0a70-4e65-a2b8-f20ebbe4e5d0
	public class UiToast : UIPanel
	{
		public Transform GoPosStart;
		public Transform GoPosEnd;
		public Transform GoOne;
		private Tweener GoMove;
		public RectTransform layout;
		private BindingSet<UiToast, VmToast> bindingSet;
		
		public const string Name = "UiToast";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtTips;
		
		private UiToastData mPrivateData = null;
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiToastData ?? new UiToastData();
			bindingSet = this.CreateBindingSet<UiToast, VmToast>(VmCenter.GetVm<VmToast>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			this.transform.SetAsLastSibling();
			Invoke(nameof(ReszieTxt), 0.1f);
			// A toast still rising from an earlier open is finished first, which also runs its
			// hide callback, before the position is reset.
			if (GoMove.IsNotNull()&&GoMove.IsPlaying())
			{
				GoMove.Complete();
			}
			GoOne.position = GoPosStart.position;
			GoOne.gameObject.SetActive(false);
			var pos = GoPosStart.position;
			pos.y += 1.5f;
			GoMove = GoOne.DOMove(pos, 2).OnComplete(() =>
			{
				GoOne.gameObject.SetActive(false);
			});
			TypeEventSystem.Send(new EventUnderUi {show = false});
		}
		
		void ReszieTxt()
		{
			GoOne.gameObject.SetActive(true);
			LayoutRebuilder.ForceRebuildLayoutImmediate(GoOne.GetComponent<RectTransform>());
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
		
		void Update()
		{
		}
		
		protected override void ClearUIComponents()
		{
			TxtTips = null;
			
			mData = null;
		}
		
		public UiToastData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Writes go to both the base panel's data and the private field, so clearing sets both to
		/// null, and the next read makes a fresh instance.
		/// </summary>
		UiToastData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiToastData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
