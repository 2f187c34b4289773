/*
 * Shows a coin amount in a panel with close and double-get buttons bound to a
 * VmOnLineBackDoubelGet from VmCenter. ShowOnLineBackDoubelGet pushes the panel through BlackBg
 * and writes the amount text. Each button re-enables its own VmBtn and pops BlackBg, so both close
 * the panel in the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using ToolsDT;
using Random = UnityEngine.Random;
using System;
using DG.Tweening;
using TMPro;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	// Generate Id:36dbcf3b-e231-4682-8083-3cffe94afa75
	public class UiOnLineBackDoubelGetData : UIPanelData
	{
	}


    public class UiOnLineBackDoubelGet : UIPanel
    {
        public const string Name = "UiOnLineBackDoubelGet";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Text TxtGetCoinNum;
        [SerializeField]
        public Button BtnDoubelGet;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        private BindingSet<UiOnLineBackDoubelGet, VmOnLineBackDoubelGet> bindingSet;

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing or wrongly typed uiData falls back to a new UiOnLineBackDoubelGetData.
            mData = uiData as UiOnLineBackDoubelGetData ?? new UiOnLineBackDoubelGetData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmOnLineBackDoubelGet>());
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnClose)));
            // The double-get widget calls OnBtn on vm.BtnOK, not on a view-model button of the
            // same name.
            bindingSet.Bind(BtnDoubelGet).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnOK)));
            bindingSet.Bind(TxtGetCoinNum).For(v => v.text).To(vm => vm.TxtGetCoinNum.Value);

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
			TxtGetCoinNum = null;
			BtnDoubelGet = null;
			
			// After this, the lazy mData getter returns a new empty data object on the next read.
			mData = null;
		}
		
        private UiOnLineBackDoubelGetData mPrivateData = null;

        public UiOnLineBackDoubelGetData Data
        {
            get { return mData; }
        }

        UiOnLineBackDoubelGetData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiOnLineBackDoubelGetData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }
    }

    public class VmOnLineBackDoubelGet : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();
        public VmString TxtGetCoinNum = new VmString();
        public VmOnLineBackDoubelGet()
        {
            BtnClose.DelOnBtn = () =>
            {
                // The button is re-enabled before popping, so it is interactable the next time the
                // panel opens.
                BtnClose.SetEnable(true);
                BlackBg.Pop();
            };
            BtnOK.DelOnBtn = () =>
            {
                BtnOK.SetEnable(true);
                BlackBg.Pop();
            };
        }
        public void ShowOnLineBackDoubelGet()
        {
            BlackBg.Push<UiOnLineBackDoubelGet>();
            TxtGetCoinNum.Value = string.Format("{0}", 5465);
        }

    }
}
