/*
 * Shows a reward popup for diamonds, coins or prosperity and passes the reward on to the home
 * animation once it is claimed. VmDlgGet holds the bindable values and button handlers. Each Show
 * method opens UiDlgGet as a PopUI panel and fills in the icon, message and background flag. It
 * then installs new close and claim handlers that hide the panel and run the optional callback.
 * UiDlgGet binds its widgets to the view model from VmCenter in OnInit and moves itself in front
 * of its siblings when opened.
 */
using LitJson;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
	public class VmDlgGet:VmBase 
	{
		public VmString Icon=new VmString();//对应Image
		public VmString TxtGetNum=new VmString();//对应文本
		public VmBtn BtnClose =new VmBtn();//对应btn
		public VmBtn BtnGet =new VmBtn();//对应btn
		public VmBool GoImgBg =new VmBool(false);//对应go显示隐藏
		
		public string getType="";

		public float mNumber;
		

                /// <summary>
                /// Dispatches on sign, and only the "diamond" path passes type_jewel on, to
                /// ShowGetJewel. Coin and prosperity drop it. Any other sign matches no case, so no
                /// panel opens and the callback is never run.
                /// </summary>
                public void ShowUi(string sign, float num, int type_jewel, CallBack callback = null)
		{
			switch (sign)
			{
				case "diamond":
					Icon.Value = "zuanshi_da";
					ShowGetJewel(num, type_jewel, callback);
					break;
				case "coin":
					Icon.Value = "jinbi_da";
					ShowGetCoin(num, callback);
					break;
				case "prosperity":
					Icon.Value = "fanrongdu_da";
					ShowGetProsperity(num, callback);
					break;
			}
		}
		//打开金币弹窗
		public void ShowGetCoin(float num, CallBack callback = null)
		{
			// GoImgBg is bound to the background object's activeSelf and is set true only on the
			// coin path; the prosperity and jewel paths hide the background.
			UIKit.OpenPanel<UiDlgGet>(UILevel.PopUI);
			//更换mask显示
			GoImgBg.Value = true;
			Icon.Value = "jinbi_da"; //把图片换成金币图片
			// The amount is wrapped in a rich-text color tag. Unlike the other two paths, the coin
			// amount first goes through DataMng.CoinRate instead of being concatenated as is.
			TxtGetNum.Value = "恭喜获得<color=#DF6643>" + MonoSingleton<DataMng>.Instance.CoinRate(num) + "</color>金币";
			// Both handlers are reassigned on every call, so each opening replaces the previous
			// callback instead of adding to it.
			BtnClose.DelOnBtn = () => { BtnClose.SetEnable(true); UIKit.HidePanel<UiDlgGet>(); callback.DoIfNotNull(_ => callback()); };
			// Claiming differs from closing because it plays the GetReward sound and forwards the
			// sign and amount to VmHomeAnim.ShowUi before the callback runs. For example, claiming
			// 50 coins calls ShowUi("coin", 50, 0).
			BtnGet.DelOnBtn=()=>
			{
				BtnGet.SetEnable(true);
				CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetReward, 1f, false);
				UIKit.HidePanel<UiDlgGet>();
				VmCenter.GetVm<VmHomeAnim>().ShowUi("coin", num, 0);
				callback.DoIfNotNull(_ => callback());
			};

		}
		//打开繁荣度弹窗
		public void ShowGetProsperity(float num, CallBack callback = null)
		{
			UIKit.OpenPanel<UiDlgGet>(UILevel.PopUI);
			//更换mask显示
			GoImgBg.Value = false;
			Icon.Value = "fanrongdu_da"; //把图片换成繁荣度图片
			TxtGetNum.Value="恭喜获得<color=#DF6643>"+num+"</color>繁荣度";
			BtnClose.DelOnBtn = () => { BtnClose.SetEnable(true); UIKit.HidePanel<UiDlgGet>(); callback.DoIfNotNull(_ => callback()); };
			BtnGet.DelOnBtn=()=>
			{
				BtnGet.SetEnable(true);
				CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetReward, 1f, false);
				UIKit.HidePanel<UiDlgGet>();
				VmCenter.GetVm<VmHomeAnim>().ShowUi("prosperity", num, 0);
				callback.DoIfNotNull(_ => callback());
			};
		}

		//打开彩钻弹窗
		// 0是免费 1是彩钻 2钻石
		public void ShowGetJewel(float num, int type = 0, CallBack callback = null)
		{
			UIKit.OpenPanel<UiDlgGet>(UILevel.PopUI);
			//更换mask显示
			GoImgBg.Value = false;
			Icon.Value = "zuanshi_da"; //把图片换成钻石图片
			TxtGetNum.Value="恭喜获得<color=#DF6643>"+num+"</color>钻石";
			BtnClose.DelOnBtn = () => { BtnClose.SetEnable(true); UIKit.HidePanel<UiDlgGet>(); callback.DoIfNotNull(_ => callback()); };
			BtnGet.DelOnBtn = () =>
			{
				BtnGet.SetEnable(true);
				CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetReward, 1f, false);
				UIKit.HidePanel<UiDlgGet>();
				// Only the jewel path forwards a type to VmHomeAnim; the coin and prosperity paths
				// always pass 0.
				VmCenter.GetVm<VmHomeAnim>().ShowUi("diamond", num, type);
				callback.DoIfNotNull(_ => callback());
			};
		}
	}

	public class UiDlgGetData : UIPanelData
	{
	}

        public class UiDlgGet : UIPanel
        {
                /// <summary>
                /// Built in OnInit from the VmDlgGet that VmCenter hands out, so the widgets
                /// reflect that view model rather than state held by the panel.
                /// </summary>
                private BindingSet<UiDlgGet, VmDlgGet> bindingSet;

                //UI顶层方法，放到此处便于查找和修改
                public const string Name = "UiDlgGet";
                //UI组件序列化
                public AsyncSpriteLoader Icon;
                public Button BtnClose;
                public Button BtnGet;
                public GameObject GoImgBg;
                [SerializeField] public Text TxtGetNum;
		
		private UiDlgGetData mPrivateData = null;


                protected override void OnInit(IUIData uiData = null)
                {
                        // Falls back to an empty UiDlgGetData when no data, or data of another
                        // type, is passed.
                        mData = uiData as UiDlgGetData ?? new UiDlgGetData();

                        bindingSet = this.CreateBindingSet<UiDlgGet,VmDlgGet>(VmCenter.GetVm<VmDlgGet>());
                        // Each binding pairs a view-model value with a widget: Icon to the
                        // loader's SpriteName, the VmBtn OnBtn delegates to the buttons' onClick,
                        // the text value to the label, and GoImgBg to the background's activeSelf.
                        bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
                        bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
                        bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
                        bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
                        bindingSet.Bind(GoImgBg).For(v => v.activeSelf).To(vm => vm.GoImgBg.Value);

                        // Build activates the bindings declared above.
                        bindingSet.Build();

                }

		
		protected override void OnOpen(IUIData uiData=null)
		{
			// Moving to the last sibling makes Unity draw this dialog above the other children of
			// its parent, so a reward popup stays on top.
			this.transform.SetAsLastSibling();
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
			// Only the label and the data are cleared here. Once mData is nulled, the next Data
			// read builds a fresh empty UiDlgGetData.
			TxtGetNum = null;
			mData=null;
		}
		
		public UiDlgGetData Data
		{
			get{
				return mData;
			}
		}
		
		/// <summary>
		/// The setter writes both the base mUIData and the private field, so the framework and Data
		/// see one object. The getter creates data when none is stored, so Data never returns null.
		/// </summary>
		UiDlgGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDlgGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
