/*
 * A ranking panel that hands nearly all of its behaviour to a VmRankView through one binding set
 * built in OnInit, so the score text, the close button, the two toggles and the visibility of the
 * two scroll views all follow that view model. OnOpen selects the first toggle and shows a banner
 * ad. OnHide and OnClose hide the banner again, and OnClose also calls InitPageValue on the view
 * model.
 */
using System;
using QFramework;
using System.Linq.Expressions;
using LJFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class UiRankView : UIPanel
	{
		public ScrollRect ScrollView0;
		public ScrollRect ScrollView1;
		public Toggle TogOne;
		public Toggle TogTwo;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiRankView,VmRankView> bindingSet;
		public const string Name = "UiRankView";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtUserScoreOrCash;
		private UiRankViewData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiRankViewData ?? new UiRankViewData();
			// The view model comes from VmCenter.GetVm, and every binding below reads from and
			// writes to that one object.
			bindingSet = this.CreateBindingSet<UiRankView,VmRankView>(VmCenter.GetVm<VmRankView>());
			bindingSet.Bind<Text>(TxtUserScoreOrCash).For<string>(v => v.text).To(vm => vm.TxtUserScoreOrCash.Value);
			bindingSet.Bind<Button>(BtnClose).For<Button.ButtonClickedEvent>(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind<GameObject>(ScrollView0.transform.gameObject).For<bool>(v => v.activeSelf).To(vm => vm.IsView0.Value);
			bindingSet.Bind<GameObject>(ScrollView1.transform.gameObject).For<bool>(v => v.activeSelf).To(vm => vm.IsView1.Value);
			bindingSet.Bind<Toggle>(TogOne).For<Toggle.ToggleEvent>(v => v.onValueChanged).To(vm => vm.TogOne.OnTog);
			bindingSet.Bind<Toggle>(TogTwo).For<Toggle.ToggleEvent>(v => v.onValueChanged).To(vm => vm.TogTwo.OnTog);
			// This binding is two-way with onValueChanged as its trigger: the view model's
			// Interactable value sets isOn, and each user change writes isOn back, in addition to
			// the OnTog call bound above.
			bindingSet.Bind<Toggle>(TogOne).For(v => v.isOn,v=>v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
			bindingSet.Bind<Toggle>(TogTwo).For(v => v.isOn,v=>v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();

			bindingSet.Build();
		}
		protected override void OnOpen (IUIData uiData = null)
		{
			base.OnOpen (uiData);
			// When the value actually changes, setting isOn fires onValueChanged, so through the
			// bindings this reaches OnTog and the Interactable values just as a user tap on the
			// first tab would.
			TogOne.isOn = true;
			TogTwo.isOn = false;
			AdsMgr.Instance.ShowBanner();
		}
		
		
		
		protected override void OnShow ()
		{
		}
		protected override void OnHide ()
		{	
			base.OnHide ();
			AdsMgr.Instance.HideBanner();
		}
		
		protected override void OnClose ()
		{
			VmCenter.GetVm<VmRankView>().InitPageValue();
			AdsMgr.Instance.HideBanner();
		}

		/// <summary>
		/// Setting mData to null also clears mUIData, and a later read of Data then builds a fresh
		/// empty UiRankViewData.
		/// </summary>
		protected override void ClearUIComponents ()
		{
			BtnClose = null;
			TxtUserScoreOrCash = null;
			mData = null;
		}
		
		public UiRankViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiRankViewData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiRankViewData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
