/*
 * Defines a panel that has no widgets or bindings and only manages its UiOnOpenData through the
 * lazy data property the other panels use.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using ToolsDT;
using Random = UnityEngine.Random;
using System;
using DG.Tweening;
using TMPro;

namespace QFramework.Example
{
	// Generate Id:58ec8579-78cd-4676-8c1f-e5da6a480c6a
	public class UiOnOpenData : UIPanelData
	{
	}
    public class UiOnOpen : UIPanel
    {
        public const string Name = "UiOnOpen";

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing or wrongly typed uiData falls back to a new UiOnOpenData.
            mData = uiData as UiOnOpenData ?? new UiOnOpenData();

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
		
        private UiOnOpenData mPrivateData = null;

        public UiOnOpenData Data
        {
            get { return mData; }
        }

        /// <summary>
        /// The setter keeps mUIData and the private copy in step. The getter creates an instance
        /// whenever the private copy is null.
        /// </summary>
        UiOnOpenData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiOnOpenData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }
    }
}
