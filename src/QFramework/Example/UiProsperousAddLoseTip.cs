/*
 * Declares the widget references of UiProsperousAddLoseTip and its data class. No bindings or
 * handlers are set up here. ClearUIComponents releases the seven widget references and the data.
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

namespace QFramework.Example
{
	// Generate Id:b983b953-0f59-459f-94fe-d829c7c59b0e
	public class UiProsperousAddLoseTipData : UIPanelData
	{
	}
    public class UiProsperousAddLoseTip : UIPanel
    {
        public const string Name = "UiProsperousAddLoseTip";

        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Button BtnWatch;
        [SerializeField]
        public Button BtnRead;
        [SerializeField]
        public Image ItemIcon;
        [SerializeField]
        public Text TxtType;
        [SerializeField]
        public Image Bar;
        [SerializeField]
        public Text TxtTime;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing or wrongly typed uiData falls back to a new UiProsperousAddLoseTipData.
            mData = uiData as UiProsperousAddLoseTipData ?? new UiProsperousAddLoseTipData();

            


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
		/// <summary>
		/// Nulls every serialized widget field and the data. The next read of Data creates a fresh
		/// empty instance.
		/// </summary>
		protected override void ClearUIComponents()
		{
			BtnBack = null;
			BtnWatch = null;
			BtnRead = null;
			ItemIcon = null;
			TxtType = null;
			Bar = null;
			TxtTime = null;
			
			mData = null;
		}
		
        private UiProsperousAddLoseTipData mPrivateData = null;

        public UiProsperousAddLoseTipData Data
        {
            get { return mData; }
        }

        /// <summary>
        /// The setter writes both the base class's mUIData and the private copy. The getter lazily
        /// creates an instance when the private copy is null.
        /// </summary>
        UiProsperousAddLoseTipData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiProsperousAddLoseTipData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }
    }
}
