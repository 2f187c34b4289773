/*
 * Shows a booth's star rating, icon, price, reception count and cooking time in a panel with a
 * close button. OnInit stores the panel data, then binds each image loader and text to the
 * matching property of the shared VmBoothUpStar taken from VmCenter, and the close button to that
 * view-model's click handler. Values flow from view-model to view, so opening the panel and
 * filling the view-model is done elsewhere. The Data property never hands back null because the
 * backing getter creates an empty data object on demand.
 */
using QFramework;
using UniRx;
using Debug = UnityEngine.Debug;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Commands;
using Loxodon.Framework.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiBoothUpStar : UIPanel
	{
		public CL.AsyncSpriteLoader Icon;
		public CL.AsyncSpriteLoader UrlStar01;
		public CL.AsyncSpriteLoader UrlStar02;
		public CL.AsyncSpriteLoader UrlStar03;
		public CL.AsyncSpriteLoader UrlStar04;
		public CL.AsyncSpriteLoader UrlStar05;
		public UnityEngine.UI.Text TxtPrice;
		public UnityEngine.UI.Text TxtPeopelNum;
		public UnityEngine.UI.Text TxtSpeed;
		public UnityEngine.UI.Text TxtStar;
		public UnityEngine.UI.Button BtnClose;

		#region 代码生成于此之上...
		/// <summary>
		/// Built once in OnInit; the bindings it holds are removed when the panel is destroyed.
		/// </summary>
		Loxodon.Framework.Binding.Builder.BindingSet<UiBoothUpStar, VmBoothUpStar> bindingSet;
		
		public const string Name = "UiBoothUpStar";

        private UiBoothUpStarData mPrivateData = null;

        protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData fails the cast, so a fresh UiBoothUpStarData is
			// used instead.
			mData = uiData as UiBoothUpStarData ?? new UiBoothUpStarData();
			// please add init code here
			bindingSet=this.CreateBindingSet<UiBoothUpStar, VmBoothUpStar>(VmCenter.GetVm<VmBoothUpStar>());
				// Clicks on the close button run the view-model's OnBtn handler.
				bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
				bindingSet.Bind(UrlStar01).For(v => v.SpriteName).To(vm => vm.UrlStar01.Value);
				bindingSet.Bind(UrlStar02).For(v => v.SpriteName).To(vm => vm.UrlStar02.Value);
				bindingSet.Bind(UrlStar03).For(v => v.SpriteName).To(vm => vm.UrlStar03.Value);
				bindingSet.Bind(UrlStar04).For(v => v.SpriteName).To(vm => vm.UrlStar04.Value);
				bindingSet.Bind(UrlStar05).For(v => v.SpriteName).To(vm => vm.UrlStar05.Value);
				bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
				bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
				bindingSet.Bind(TxtPeopelNum).For(v => v.text).To(vm => vm.TxtPeopelNum.Value);
				bindingSet.Bind(TxtSpeed).For(v => v.text).To(vm => vm.TxtSpeed.Value);
				bindingSet.Bind(TxtStar).For(v => v.text).To(vm => vm.TxtStar.Value);
				// Build must follow every Bind call; the bindings only take effect once the set is
				// built.
				bindingSet.Build();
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

		protected override void ClearUIComponents()
		{
			//在 Destroy 时会自动移除所有绑定，不需要每个ViewModel单独调用移除
			//它是一个可选步骤，如果界面关闭后，你想自动清理不需要的资源，请添加必要的清理代码。
			mData = null;
		}
		
		public UiBoothUpStarData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// After ClearUIComponents sets this to null, the next read creates a new empty data object
		/// rather than returning null.
		/// </summary>
		UiBoothUpStarData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBoothUpStarData());
			}
			set
			{
				// Both the base panel's mUIData and the private backing field are kept in step.
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
