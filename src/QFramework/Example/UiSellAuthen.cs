/*
 * A panel whose controls are all driven by a VmSellAuthen through a binding set made in OnInit: a
 * name input and an apply button on one side, an asynchronously loaded image on the other, plus a
 * close button and a tip text. The view model decides which side is visible through IsName and
 * IsWx. Its button objects supply both whether each button is interactable and what runs on click.
 * All lifecycle hooks after OnInit are empty.
 */
using System;
using QFramework;
using System.Linq.Expressions;
using LJFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class UiSellAuthenData : UIPanelData
	{
	}
	public class UiSellAuthen : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiSellAuthen,VmSellAuthen> bsSellAuthen;
		public const string Name = "UiSellAuthen";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader ImgWxAuthen;
		[SerializeField]
		public InputField InputNameField;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public Text TxtTip;
		private UiSellAuthenData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			throw new System.NotImplementedException ();
		}
		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiSellAuthenData ?? new UiSellAuthenData();
			bsSellAuthen = this.CreateBindingSet<UiSellAuthen,VmSellAuthen>(VmCenter.GetVm<VmSellAuthen>());
			bsSellAuthen.Bind<Button>(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsSellAuthen.Bind<Button>(BtnClose).For<Button.ButtonClickedEvent>(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The input shows the view model's TxtName, with onEndEdit given as the event that
			// signals a change of its text.
			bsSellAuthen.Bind<InputField>(InputNameField).For<string,InputField.SubmitEvent>(v => v.text,v=>v.onEndEdit).To(vm => vm.TxtName.Value);
			bsSellAuthen.Bind<Button>(BtnOK).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
			bsSellAuthen.Bind<Button>(BtnOK).For<Button.ButtonClickedEvent>(v => v.onClick).To(vm => vm.BtnApply.OnBtn);
			bsSellAuthen.Bind<AsyncSpriteLoader>(ImgWxAuthen).For(v => v.SpriteName).To(vm => vm.ImgUrl.Value);
			// This binds the active state of BtnOK's parent rather than the button itself, so the
			// whole group around it appears only while IsName is true. The next line does the same
			// for the image's parent, driven by IsWx.
			bsSellAuthen.Bind<GameObject>(BtnOK.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.IsName.Value);
			bsSellAuthen.Bind<GameObject>(ImgWxAuthen.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.IsWx.Value);
			bsSellAuthen.Bind<Text>(TxtTip).For<string>(v => v.text).To(vm => vm.TxtTip.Value);
			bsSellAuthen.Build();
		}
		protected override void OnOpen (IUIData uiData = null)
		{
		}
		protected override void OnShow ()
		{
		}
		protected override void OnHide ()
		{
		}
		
		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			BtnClose = null;
			ImgWxAuthen = null;
			InputNameField = null;
			BtnOK = null;
			TxtTip = null;
			mData = null;
		}
		
		public UiSellAuthenData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiSellAuthenData mData
		{
			get
			{
				return  mPrivateData ?? (mPrivateData = new UiSellAuthenData ());
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
