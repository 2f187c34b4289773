using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public class UiBoothGetData : UIPanelData
	{
		public UiBoothGetData()
		{
		}
	}

	public class UiBoothGet : UIPanel
	{
		public const string Name = "UiBoothGet";
		[SerializeField]
		public UnityEngine.UI.Text TxtGetType;
        public GameObject GoArmature;
        [SerializeField]
		public UnityEngine.UI.Button BtnOk;

        Loxodon.Framework.Binding.Builder.BindingSet<UiBoothGet, VmBoothGet> bindingSet;
        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBoothGetData ?? new UiBoothGetData();
            bindingSet = this.CreateBindingSet<UiBoothGet, VmBoothGet>(VmCenter.GetVm<VmBoothGet>());
            bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bindingSet.Bind(TxtGetType).For(v => v.text).To(vm => vm.TxtNameShop.Value);
            bindingSet.Bind(this).For(v => v.DragonBonePath).To(vm => vm.DragonBonePath.Value).TwoWay();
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

        void FixedUpdate() {
        }
        public string DragonBonePath {
            get {
                return "";
            }
            set {
                GoArmature.transform.DestroyChildren();
                CL.MonoSingleton<ResManager>.Instance.SetADragonBone(value, GoArmature.transform, true, 100).animation.Play("2",-1);
            }
        }
        protected override void ClearUIComponents()
		{	
			TxtGetType = null;	
			BtnOk = null;	
			mData = null;
		}
		public UiBoothGetData Data
		{
			get
			{ 
				return mData;	
			}
		}

		UiBoothGetData mPrivateData = null;

		UiBoothGetData mData 
		{ 
			get
			{ 
				return mPrivateData ?? (mPrivateData = new UiBoothGetData ()); 
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
