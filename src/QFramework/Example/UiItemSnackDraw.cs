/*
 * Displays one prize on a draw wheel, binding its icon, name and halo visibility from a
 * VmItemSnackDraw. The item places itself on a circle through the Degree property. Because Degree
 * is bound on the view itself, each change to the view model's angle reruns the setter and moves
 * the item.
 */
using System.Linq.Expressions;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiItemSnackDraw : UIElement
	{
		BindingSet<UiItemSnackDraw,VmItemSnackDraw> bindingSet;
		public AsyncSpriteLoader Icon;
		public Text TxtName;
		public GameObject Halo;
		void Awake()
		{

		}

		protected override void OnBeforeDestroy()
		{

		}

		public override string ComponentName
		{
			get { return "UiItemSnackDraw"; }
		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemSnackDraw,VmItemSnackDraw>(viewmode as VmItemSnackDraw );
			bindingSet.Bind(Icon).For(v => v.SpriteName).To<string>(vm => vm.Icon.Value);
			bindingSet.Bind( TxtName).For(v => v.text).To<string>(vm => vm.TxtName.Value);
			bindingSet.Bind(Halo).For(v => v.activeSelf).To<bool>(vm => vm.IsShow.Value);
			bindingSet.Bind(this).For(v => v.Degree).To<float>(vm => vm.Degree.Value);
			bindingSet.Build();
		}

		/// <summary>
		/// The getter always returns -1 and the setter ignores negative angles. The item sits on a
		/// circle of radius 350 whose top touches the local origin: 0° gives (0,0), 90° gives
		/// (350,-350) and 180° gives (0,-700).
		/// </summary>
		public float Degree
		{
			get
			{
				return -1;
			}
			set
			{
				if(value <0 ) return ;
				Vector3 vector = Vector3.zero;
				vector.x = 350 * Mathf.Sin(value * Mathf.Deg2Rad);
				vector.y = 350 * Mathf.Cos(value * Mathf.Deg2Rad) - 350;
				transform.localPosition = vector;
			}
		}
	}
}
