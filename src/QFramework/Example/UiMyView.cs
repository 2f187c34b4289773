/*
 * Drives the UiMyView panel. OnInit fetches the shared VmMyView from VmCenter, declares bindings
 * from its values to the text, sprite, button and GameObject references held in the generated
 * part, and then builds them. Most buttons get two bindings, one for the interactable state and
 * one for the click handler, and the wallet and bind buttons also have their GameObject visibility
 * bound. OnOpen, OnShow and ReLayout force an immediate layout rebuild of ScrollRect so the
 * content fits the bound text. ClearUIComponents drops every reference and the panel data, and the
 * mData property recreates that data empty on the next read.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System.Linq.Expressions;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using CL;

namespace QFramework.Example
{
	public class UiMyViewData : UIPanelData
	{
	}

	// Generate Id:39504deb-8548-45b3-a4b0-3a8e0d209389
	public partial class UiMyView : UIPanel
	{
		/// <summary>
		/// Receives the view model's HeadIcon value through its SpriteName property.
		/// </summary>
		public AsyncSpriteLoader headIcon;
		/// <summary>
		/// Despite its name this is a RectTransform; it is the root passed to the forced layout
		/// rebuilds.
		/// </summary>
		public  RectTransform ScrollRect;
		/// <summary>
		/// Created and built in OnInit; holds every binding between this panel and its VmMyView.
		/// </summary>
		BindingSet<UiMyView, VmMyView> bsMyView;
		protected override void OnInit(IUIData uiData = null)
		{
           		// Assigning through mData also stores the value in mUIData; a missing or
           		// differently typed uiData yields a fresh empty UiMyViewData.
           		mData = uiData as UiMyViewData ?? new UiMyViewData();
			
			// The view model comes from VmCenter, not from uiData, so values set on it elsewhere
			// reach this panel through the bindings.
			bsMyView = this.CreateBindingSet<UiMyView, VmMyView>(VmCenter.GetVm<VmMyView>());
			
			bsMyView.Bind(headIcon)
				.For(v => v.SpriteName)
				.To(vm => vm.HeadIcon.Value);
			bsMyView.Bind(TxtUserName)
				.For(v => v.text)
				.To(vm => vm.TxtUserName.Value);
				
			bsMyView.Bind(TxtUserId)
				.For(v => v.text)
				.To(vm => vm.TxtUserId.Value);
				
			bsMyView.Bind(TxtUserScore)
				.For(v => v.text)
				.To(vm => vm.TxtUserScore.Value);
				
			bsMyView.Bind(TxtLevelRewardTip)
				.For(v => v.text)
				.To(Vm => Vm.TxtLevelRewardTip.Value);
				
			bsMyView.Bind(TxtInvitationCode)
				.For(v => v.text)
				.To(vm => vm.TxtInvitationCode.Value);
				
			bsMyView.Bind(BtnMyLevel)
				.For(v => v.interactable)
				.To(vm => vm.BtnMyLevel.Interactable.Value);
				
			// The click event is wired to the view model's OnBtn, separately from the interactable
			// binding above.
			bsMyView.Bind(BtnMyLevel)
				.For(v => v.onClick)
				.To(vm => vm.BtnMyLevel.OnBtn);
				
			bsMyView.Bind(BtnInvite)
				.For(v => v.interactable)
				.To(v => v.BtnInvite.Interactable.Value);
				
			bsMyView.Bind(BtnInvite)
				.For(v => v.onClick)
				.To(v => v.BtnInvite.OnBtn);
				
			bsMyView.Bind(TxtMyCash)
				.For(v => v.text)
				.To(vm => vm.TxtMyCash.Value);
				
			bsMyView.Bind(BtnMyWallet)
				.For(v => v.interactable)
				.To(vm => vm.BtnMyWallet.Interactable.Value);
				
			bsMyView.Bind(BtnMyWallet)
				.For(v => v.onClick)
				.To(vm => vm.BtnMyWallet.OnBtn);
				
			// Shows or hides the whole wallet button from ShowWallet, independent of its
			// interactable binding.
			bsMyView.Bind(BtnMyWallet.gameObject)
				.For(v => v.activeSelf)
				.To(vm => vm.ShowWallet.Value);
				
			bsMyView.Bind(TxtChannel)
				.For(v => v.text)
				.To(vm => vm.TxtChannel.Value);
				
			bsMyView.Bind(BtnEarnings)
				.For(v => v.interactable)
				.To(vm => vm.BtnEarnings.Interactable.Value);
				
			bsMyView.Bind(BtnEarnings)
				.For(v => v.onClick)
				.To(vm => vm.BtnEarnings.OnBtn);
				
			bsMyView.Bind(BtnSave)
				.For(v => v.interactable)
				.To(vm => vm.BtnSave.Interactable.Value);
				
			bsMyView.Bind(BtnSave)
				.For(v => v.onClick)
				.To(vm => vm.BtnSave.OnBtn);
				
			// BtnBind has no interactable binding; only its visibility and its click are driven by
			// the view model.
			bsMyView.Bind(BtnBind.gameObject)
				.For(v => v.activeSelf)
				.To(vm => vm.IsShowBtnBind.Value);
				
			bsMyView.Bind(BtnBind)
				.For(v => v.onClick)
				.To(vm => vm.BtnBind.OnBtn);

			bsMyView.Bind(BtnAuthen)
				.For(v => v.interactable)
				.To(vm => vm.BtnAuthen.Interactable.Value);
				
			bsMyView.Bind(BtnAuthen)
				.For(v => v.onClick)
				.To(vm => vm.BtnAuthen.OnBtn);

			bsMyView.Bind(TxtAuthenStatus)
				.For(v => v.text)
				.To(vm => vm.TxtAuthenStatus.Value);
				
			bsMyView.Bind(BtnserviceWeCha)
				.For(v => v.interactable)
				.To(vm => vm.BtnServiceWaChat.Interactable.Value);
				
			bsMyView.Bind(BtnserviceWeCha)
				.For(v => v.onClick)
				.To(vm => vm.BtnServiceWaChat.OnBtn);
				
			bsMyView.Bind(BtnPlayingMethod)
				.For(v => v.interactable)
				.To(vm => vm.BtnPlayingMethod.Interactable.Value);
				
			bsMyView.Bind(BtnPlayingMethod)
				.For(v => v.onClick)
				.To(vm => vm.BtnPlayingMethod.OnBtn);
				
			bsMyView.Bind(BtnSetting)
				.For(v => v.interactable)
				.To(vm => vm.BtnSetting.Interactable.Value);
				
			bsMyView.Bind(BtnSetting)
				.For(v => v.onClick)
				.To(vm => vm.BtnSetting.OnBtn);
			// Must stay after the last Bind, because Build is what turns the declarations above
			// into active bindings.
			bsMyView.Build();
		}

		

		protected override void OnOpen(IUIData uiData = null)
		{
			// Sends an EventUnderUi with show set to true through TypeEventSystem on every open.
			TypeEventSystem.Send<EventUnderUi>(new EventUnderUi() { show = true });  
			// Rebuilding now makes the scroll content take the size of its bound texts at once
			// instead of on a later layout pass.
			LayoutRebuilder.ForceRebuildLayoutImmediate(this.ScrollRect.GetComponent<RectTransform>());
        }
		protected override void OnShow()
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(this.ScrollRect.GetComponent<RectTransform>());
        }
		protected override void OnHide()
		{
			base.OnHide();
        }
		protected override void OnClose()
		{
		}
		/// <summary>
		/// Runs the same immediate rebuild as OnOpen and OnShow, callable from outside the panel.
		/// </summary>
		public void ReLayout()
        {
			LayoutRebuilder.ForceRebuildLayoutImmediate(this.ScrollRect.GetComponent<RectTransform>());
		}
		

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		

		protected override void ClearUIComponents()
		{
			TxtUserName = null;
			TxtUserId = null;
			TxtUserScore = null;
			BtnMyLevel = null;
			TxtLevelRewardTip = null;
			BtnInvite = null;
			TxtInvitationCode = null;
			TxtInvite = null;
			BtnMyWallet = null;
			TxtMyCash = null;
			BtnEarnings = null;
			TxtChannel = null;
			BtnAuthen = null;
			TxtAuthenStatus = null;
			BtnserviceWeCha = null;
			BtnPlayingMethod = null;
			BtnSave = null;
			BtnBind = null;
			BtnSetting = null;
			
			// Goes through the setter, so both mUIData and mPrivateData become null; a later read
			// of Data gets a new empty UiMyViewData, not null.
			mData = null;
		}

		#region PrivateSection

		UiMyViewData mPrivateData = null;
		
		public UiMyViewData Data => mData;
		UiMyViewData mData
		{
			get
			{
				// With mPrivateData null, the first read stores a new UiMyViewData, and later
				// reads return that same instance.
				return mPrivateData ?? (mPrivateData = new UiMyViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
