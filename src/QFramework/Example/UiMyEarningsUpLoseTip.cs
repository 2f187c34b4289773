/*
 * Holds the widget references and panel data for a small tip panel with a close button, a tip text
 * and an OK button. It adds no bindings or behaviour. OnInit only stores the data, and the other
 * lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
namespace QFramework.Example
{
    public class UiMyEarningsUpLoseTipData : UIPanelData
    {
    }

    public class UiMyEarningsUpLoseTip : UIPanel
    {
        public const string Name = "UiMyEarningsUpLoseTip";

        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Text TxtLoseTip;
        [SerializeField]
        public Button BtnOk;


        UiMyEarningsUpLoseTipData mPrivateData = null;


        protected override void OnInit(IUIData uiData = null)
        {
            // A null or differently typed uiData becomes a fresh data object.
            mData = uiData as UiMyEarningsUpLoseTipData ?? new UiMyEarningsUpLoseTipData();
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
            TxtLoseTip = null;
            BtnOk = null;

            mData = null;
        }

        public UiMyEarningsUpLoseTipData Data
        {
            get
            {
                return mData;
            }
        }

        UiMyEarningsUpLoseTipData mData
        {
            get
            {
                // The lazy getter means Data never returns null, even after ClearUIComponents sets
                // mData to null.
                return mPrivateData ?? (mPrivateData = new UiMyEarningsUpLoseTipData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
