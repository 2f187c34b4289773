using System.Linq.Expressions;
using CL;
using QFramework.Example;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Builder;

public class UiItemDiamonds : UIElement
{
	public CL.AsyncSpriteLoader Icon;
	public UnityEngine.UI.Text Name;
	public UnityEngine.UI.Text RewardDiamondNum;
	public Image Bar;
	public Button BtnGo;
	public Button BtnWatch;
	public Button BtnInvet;
	public Button BtnGet;
	public Button BtnIsReceive;
	public Text TxtProgress;
	public GameObject ShowBar;
	public GameObject IconReward;
	public GameObject TxtReward;
	public Text TxtTip;
	
	private BindingSet<UiItemDiamonds, VmItemDiamonds> bindingSet;

	public override string ComponentName
	{
		get { return "UiItemDiamonds"; }
	}

	public override void BindVm(VmBase viewmode)
	{
		base.BindVm(viewmode);

		bindingSet = this.CreateBindingSet<UiItemDiamonds, VmItemDiamonds>(viewmode as VmItemDiamonds);
		
		bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
		bindingSet.Bind(Name).For(v=>v.text).To(vm=>vm.Name.Value);
		bindingSet.Bind(TxtProgress).For(v=>v.text).To(vm=>vm.TxtProgress.Value);
		bindingSet.Bind(TxtProgress.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowTxtProgress.Value);
		bindingSet.Bind(RewardDiamondNum).For(v=>v.text).To(vm=>vm.RewardDiamondNum.Value);
		bindingSet.Bind(Bar).For(v=>v.fillAmount).To(vm=>vm.Bar.Value);
		bindingSet.Bind(ShowBar.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBar.Value);
		bindingSet.Bind(BtnGo).For(v=>v.onClick).To(vm=>vm.BtnGo.OnBtn);
		bindingSet.Bind(BtnGo).For(v=>v.interactable).To(vm=>vm.BtnGo.Interactable.Value);
		bindingSet.Bind(BtnGo.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnGo.Value);
		bindingSet.Bind(BtnIsReceive.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnIsReceive.Value);
		bindingSet.Bind(BtnWatch).For(v=>v.onClick).To(vm=>vm.BtnWatch.OnBtn);
		bindingSet.Bind(BtnWatch).For(v=>v.interactable).To(vm=>vm.BtnWatch.Interactable.Value);
		bindingSet.Bind(BtnWatch.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnWatch.Value);
		bindingSet.Bind(BtnInvet).For(v=>v.onClick).To(vm=>vm.BtnInvet.OnBtn);
		bindingSet.Bind(BtnInvet).For(v=>v.interactable).To(vm=>vm.BtnInvet.Interactable.Value);
		bindingSet.Bind(BtnInvet.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnInvet.Value);
		bindingSet.Bind(BtnGet).For(v=>v.onClick).To(vm=>vm.BtnGet.OnBtn);
		bindingSet.Bind(BtnGet).For(v=>v.interactable).To(vm=>vm.BtnGet.Interactable.Value);
		bindingSet.Bind(BtnGet.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnGet.Value);
		bindingSet.Bind(IconReward.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowIconReward.Value);
		bindingSet.Bind(TxtReward.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowTxtReward.Value);
		bindingSet.Bind(TxtTip).For(v=>v.text).To(vm=>vm.TxtTip.Value);
		bindingSet.Bind(TxtTip.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowTxtTip.Value);

		bindingSet.Build();
	}
}
