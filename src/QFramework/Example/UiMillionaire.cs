/*
 * Connects a popup panel to the VmMillionaire view model through Loxodon data binding. OnInit
 * fetches the view model from VmCenter, binds the close button's clicks and the watch button's
 * clicks and interactable state, then builds the set. The other lifecycle hooks are empty, so the
 * button behaviour sits in the view model. Panel data is held through the mData property, which
 * creates a default object when none is set.
 */
using UnityEngine; using System; using QF; using QF.GraphDesigner; using QFramework; using cfg;using Sirenix.OdinInspector; using QF.Extensions;using DG.Tweening;
using UnityEngine.UI;using Loxodon.Framework.Binding;using Loxodon.Framework.Binding.Builder;using Loxodon.Framework.Views;using System.Linq.Expressions;
using Loxodon.Framework.Binding.Builder; using Loxodon.Framework.Binding; using Loxodon.Framework.Binding.Proxys; using System;
using Loxodon.Framework.Views;using TMPro;
namespace QFramework.Example
{
	public class UiMillionaire : UIPanel
	{
		BindingSet<UiMillionaire, VmMillionaire> bindingSet;
		public const string Name = "UiMillionaire";
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnWatch;
		private UiMillionaireData mPrivateData;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

        protected override void OnInit(IUIData uiData = null)
        {
			mData = uiData as UiMillionaireData ?? new UiMillionaireData();
			// Bind calls only record bindings; they take effect once Build runs at the end of this
			// method.
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmMillionaire>());
            bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
            // The watch button's interactable flag follows the view model's BtnWatch.Interactable
            // value.
            bindingSet.Bind(BtnWatch).For(v=>v.interactable).To(vm=>vm.BtnWatch.Interactable.Value);
            bindingSet.Bind(BtnWatch).For(v=>v.onClick).To(vm=>vm.BtnWatch.OnBtn);;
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
			BtnClose = null;
			BtnWatch = null;
			mData = null;
		}

		public UiMillionaireData Data
		{
			get { return mData; }
		}

		private UiMillionaireData mData
		{
			// Creates and caches an empty data object when none is held, so Data never returns
			// null; this path does not set mUIData.
			get { return mPrivateData ?? (mPrivateData = new UiMillionaireData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
    }
}
