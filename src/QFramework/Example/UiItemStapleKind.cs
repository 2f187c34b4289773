/*
 * Shows one category tab: a label bound to a VmItemStapleKind and a toggle whose changes call the
 * view model's handler. The toggle's on-state syncs both ways with TogKind.Interactable. Two bool
 * properties recolor the label to a light or a dark shade when set to true, and setting either to
 * false changes nothing.
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using UnityEngine.UI;
using Loxodon.Framework.Commands;

namespace QFramework.Example
{
	public class UiItemStapleKind : UIElement
	{
		public Text TxtKind;
		public Toggle Tog;

		/// <summary>
		/// Clear only nulls the label field and leaves the toggle and the bindings untouched.
		/// </summary>
		public void Clear()
		{
			TxtKind = null;
		}
		BindingSet<UiItemStapleKind,VmItemStapleKind> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemStapleKind"; }
		}
		void Awake()
		{

		}

		protected override void OnBeforeDestroy()
		{

		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemStapleKind,VmItemStapleKind>(viewmode as VmItemStapleKind);
			bindingSet.Bind(TxtKind).For(v => v.text).To<string>(vm => vm.TxtKind.Value);
			bindingSet.Bind(Tog).For(v => v.onValueChanged).To<bool>(vm => vm.TogKind.OnTog);
			// TwoWay writes isOn changes, signalled by onValueChanged, back to
			// TogKind.Interactable, and changes on the view model side set isOn.
			bindingSet.Bind(Tog).For(v => v.isOn,v => v.onValueChanged).To<bool>(vm => vm.TogKind.Interactable.Value).TwoWay();
			bindingSet.Build();
		}
		/// <summary>
		/// 正选
		/// </summary>
		public bool SetTogColorOn
		{
			get
			{
				return true;
			}
			set
			{
				if (value == true)
				{
					TxtKind.color = new Color(217 / 255f, 245 / 255f, 254 / 255f, 255 / 255f);
				}
			}
		}
		/// <summary>
		/// 反选
		/// </summary>
		public bool SeTogColorOff
		{
			get
			{
				return true;
			}
			set
			{
				if (value == true)
				{
					TxtKind.color = new Color(36 / 255f, 85 / 255f, 108 / 255f, 255 / 255f);
				}
			}
		}
    }
}
