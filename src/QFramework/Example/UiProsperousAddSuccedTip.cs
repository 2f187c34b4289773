/*
 * Panel that tells the player how much prosperity was just added. Its close button, OK button and
 * amount text are bound to the shared VmProsperousAddSuccedTip through Loxodon data binding.
 * OnInit stores the incoming data and builds the bindings, and the other lifecycle hooks are
 * empty, so all the behaviour lives in the view model.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class UiProsperousAddSuccedTip : UIPanel
	{
		public const string Name = "UiProsperousAddSuccedTip";
		private Loxodon.Framework.Binding.Builder.BindingSet<UiProsperousAddSuccedTip, VmProsperousAddSuccedTip> bindingSet;

		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image TypeIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtAddNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnOk;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// If uiData is null or of another type, a fresh empty data object is used instead, so
			// mData is always set after this line.
			mData = uiData as UiProsperousAddSuccedTipData ?? new UiProsperousAddSuccedTipData();
			bindingSet = this.CreateBindingSet<UiProsperousAddSuccedTip, VmProsperousAddSuccedTip>(VmCenter.GetVm<VmProsperousAddSuccedTip>());

			bindingSet.Bind(BtnClose).For(v =>v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
			bindingSet.Bind(TxtAddNum).For(v => v.text).To(vm => vm.TxtAddNum.Value);

			// Build is called only after every Bind has been declared, so all three bindings go
			// live together.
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
			TypeIcon = null;
			TxtAddNum = null;
			BtnOk = null;

			mData = null;
		}
		
		public UiProsperousAddSuccedTipData Data => mData;

		#region private
		UiProsperousAddSuccedTipData mPrivateData = null;
		/// <summary>
		/// The getter creates data lazily, so Data still returns a new empty instance after
		/// ClearUIComponents has set this to null. The setter also writes the base mUIData, which
		/// keeps both references in step.
		/// </summary>
		UiProsperousAddSuccedTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiProsperousAddSuccedTipData());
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
