/*
 * Rule panel that binds its OK button to the shared VmProsperousRule, so clicks run that view
 * model's handler. OnInit builds the binding set once, and the other lifecycle hooks do nothing.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Observables;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using QFramework;


namespace QFramework.Example
{
	public class UiProsperousRule : UIPanel
	{
        public const string Name = "UiProsperousRule";

		private BindingSet<UiProsperousRule, VmProsperousRule> bindingSet;
		public Button BtnOK;

		public Text TxtContent;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// If uiData is null or of another type, a fresh empty UiProsperousRuleData is used.
			mData = uiData as UiProsperousRuleData ?? new UiProsperousRuleData();
			bindingSet = this.CreateBindingSet<UiProsperousRule, VmProsperousRule>(VmCenter.GetVm<VmProsperousRule>());
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The binding only takes effect once Build runs.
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
			mData = null;
		}
		
		public UiProsperousRuleData Data => mData;

		#region private
		UiProsperousRuleData mPrivateData = null;
		/// <summary>
		/// Reads never return null because a missing value is created on demand, and writes update
		/// both mUIData and the private field.
		/// </summary>
		UiProsperousRuleData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiProsperousRuleData());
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
