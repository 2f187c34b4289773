/*
 * Lists prosperous tasks. UpdateVm copies each task's stored local value into CD_Cur, records in a
 * local flag whether any task can be clicked, and fills the VmList that the panel's CUiList is
 * bound to. The panel shows a banner ad on open and hides it on hide. Its close button pops
 * BlackBg.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using ToolsDT;
using Random = UnityEngine.Random;
using System;
using DG.Tweening;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
	// Generate Id:3518984e-edc6-4478-bb43-09c320c903af
	public class UiProsperousAddData : UIPanelData
	{
	}


    public class UiProsperousAdd : UIPanel
    {
        public CUiList mList;

        public const string Name = "UiProsperousAdd";

        [SerializeField]
        public Button BtnClose;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }


        private BindingSet<UiProsperousAdd, VmProsperousAdd> bindingSet;

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiProsperousAddData ?? new UiProsperousAddData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmProsperousAdd>());
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnClose)));

            // Binding CUiList.ListVm to the view-model's list makes the items set in UpdateVm
            // appear in this panel.
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
            bindingSet.Build();

        }

        protected override void OnOpen(IUIData uiData = null)
        {
            // The banner opened here is hidden in OnHide.
            AdsMgr.Instance.ShowBanner();
        }

        protected override void OnShow()
        {

        }

        protected override void OnHide()
        {
            base.OnHide();
            AdsMgr.Instance.HideBanner();
        }

        protected override void OnClose()
        {
        }
		protected override void ClearUIComponents()
		{
			
			BtnClose = null;
			
			mData = null;
		}
		
        private UiProsperousAddData mPrivateData = null;

        public UiProsperousAddData Data
        {
            get { return mData; }
        }

        UiProsperousAddData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiProsperousAddData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }


    }


    public class VmProsperousAdd : VmBase
    {
        public VmList mList = new VmList();
        public VmBtn BtnClose = new VmBtn();
        public VmProsperousAdd()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
        }

        public void UpdateVm(Prosperous info)
        {
            
            // The flag is reset to "0" first. With an empty info.data, or with no task passing the
            // check, it stays "0".
            MonoSingleton<DataMng>.Instance.SetLocalVal(DataMng.UserID + "ProsperousIsCanClick", "0");
            
            bool isCanClick = false;
            foreach (ItemProsperous temp in info.data)
            {
                // The local key combines the user id, "task" and the task id. For example, user 7
                // and task 3 give "7task3".
                temp.CD_Cur = MonoSingleton<DataMng>.Instance.GetLocalVal(DataMng.UserID + "task" + temp.id);
                // The first task with a local value above zero that is still unfinished
                // (finish_num below task_num) sets the flag; CD_Cur is still read on later tasks.
                if (!isCanClick && 0 < temp.CD_Cur && temp.finish_num < temp.task_num)
                {
                    MonoSingleton<DataMng>.Instance.SetLocalVal(DataMng.UserID + "ProsperousIsCanClick","1");
                    isCanClick = true;
                }
            }

            // The list is filled after every CD_Cur has been written, so each item gets the
            // updated value.
            mList.SetListItem<ItemProsperous, VmItemProsperous>(info.data);
        }


    }
}
