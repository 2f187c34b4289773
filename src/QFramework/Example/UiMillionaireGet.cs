/*
 * Binds the reward popup panel to VmMillionaireGet. OnInit takes optional panel data, fetches the
 * view model, and binds the icon sprite name, the reward text and the close and get buttons'
 * clicks before building the set. The view model fills the icon and text after it opens the panel,
 * and these bindings carry those values to the widgets. The lifecycle hooks other than OnInit and
 * ClearUIComponents are empty.
 */
using UnityEngine; using System; using QF; using QF.GraphDesigner; using QFramework; using cfg;using Sirenix.OdinInspector; using QF.Extensions;using DG.Tweening;
using UnityEngine.UI;using Loxodon.Framework.Binding;using Loxodon.Framework.Binding.Builder;using Loxodon.Framework.Views;using System.Linq.Expressions;
using Loxodon.Framework.Binding.Builder; using Loxodon.Framework.Binding; using Loxodon.Framework.Binding.Proxys; using System;
using Loxodon.Framework.Views;using TMPro;
namespace QFramework.Example
{
	public class UiMillionaireGetData : UIPanelData
	{
	}

	public class UiMillionaireGet : UIPanel
	{
		public CL.AsyncSpriteLoader Icon;
		public Button BtnClose;
		public Button BtnGet;
		BindingSet<UiMillionaireGet, VmMillionaireGet> bindingSet;
		public const string Name = "UiMillionaireGet";
		[SerializeField]
		public Text TxtGetNum;
		private UiMillionaireGetData mPrivateData;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

        protected override void OnInit(IUIData uiData = null)
        {
			// Input that is null or of another data type falls back to a fresh default data
			// object.
			mData = uiData as UiMillionaireGetData ?? new UiMillionaireGetData();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmMillionaireGet>());
            bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
            bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>vm.BtnGet.OnBtn);;
            // The reward text flows from the view model's TxtGetNum string into the Text
            // component.
            bindingSet.Bind(TxtGetNum).For(v=>v.text).To(vm=>vm.TxtGetNum.Value);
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
			TxtGetNum = null;
			mData = null;
		}

		public UiMillionaireGetData Data
		{
			get { return mData; }
		}

		private UiMillionaireGetData mData
		{
			// Reading the data after ClearUIComponents has nulled it returns a new empty object
			// rather than null.
			get { return mPrivateData ?? (mPrivateData = new UiMillionaireGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
    }
}
