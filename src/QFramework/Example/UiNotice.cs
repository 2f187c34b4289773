/*
 * Shows a notice dialog with a title, a message, a confirm button and an optional close button,
 * all driven by a VmNotice taken from VmCenter. VmNotice.NoticeInit pushes the panel through
 * BlackBg and writes the texts and the close flag. UiNotice.OnInit binds the widgets to those
 * view-model values. Pressing either button runs its VmBtn handler, which pops BlackBg, makes the
 * button passed to NoticeInit interactable again and restores the default content.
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

namespace QFramework.Example
{
    public class UiNotice : UIPanel
    {
        BindingSet<UiNotice, VmNotice> bsNotice;

        public const string Name = "UiNotice";

        [SerializeField]
        public TextMeshProUGUI TxtTitle;
        [SerializeField]
        public Button BtnClose;
        [SerializeField]
        public Button BtnOK;
        [SerializeField]
        public Text TxtTip;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            // A missing or wrongly typed uiData falls back to a fresh UiNoticeData, so mData is
            // set before any binding happens.
            mData = uiData as UiNoticeData ?? new UiNoticeData();

            // The widgets show whatever is written to the VmNotice instance that VmCenter returns
            // here.
            bsNotice = this.CreateBindingSet(VmCenter.GetVm<VmNotice>());
            bsNotice.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
            bsNotice.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtNotice.Value);

            bsNotice.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
            // OnBtn is found by reflection and closed over vm.BtnConfirm, giving a parameterless
            // Action for onClick. CreateDelegate throws if OnBtn does not match Action, meaning an
            // instance method with no parameters returning void.
            bsNotice.Bind(BtnOK).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnConfirm)));
            // HasClose shows or hides the close button's whole GameObject. Whether that button can
            // be pressed is bound separately below.
            bsNotice.Bind(BtnClose.gameObject).For(v => v.activeSelf).To(vm => vm.HasClose.Value);

            bsNotice.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
            bsNotice.Bind(BtnClose).For(v => v.onClick).To(vm => (Action)(typeof(VmBtn).GetMethod("OnBtn").CreateDelegate(typeof(Action), vm.BtnClose)));

            // The bindings declared above take effect only once Build runs.
            bsNotice.Build();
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
        /// Drops the widget references and the data. A later read of Data creates a new empty
        /// UiNoticeData through the lazy getter, while mUIData stays null.
        /// </summary>
        protected override void ClearUIComponents()
        {
            TxtTitle = null;
            BtnClose = null;
            BtnOK = null;
            TxtTip = null;
            mData = null;
        }

        private UiNoticeData mPrivateData = null;

        public UiNoticeData Data
        {
            get { return mData; }
        }

        /// <summary>
        /// The setter keeps the base class's mUIData and the private copy in step. The getter
        /// creates an instance whenever the private copy is null.
        /// </summary>
        UiNoticeData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiNoticeData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }


        }
    }


    public class VmNotice : VmBase
    {
        public VmString TxtTitle = new VmString();
        public VmString TxtNotice = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnConfirm = new VmBtn();
        public VmBool HasClose = new VmBool(true);


        /// <summary>
        /// Holds the button passed to NoticeInit. Both handlers set it interactable again when the
        /// notice closes.
        /// </summary>
        public VmBtn BtnPre;
        /// <summary>
        /// Every NoticeInit overwrites this, to null when no callback is given, so confirm runs
        /// only the callback of the current notice.
        /// </summary>
        CallBack confirmCallback;

        public VmNotice()
        {
            BtnClose.DelOnBtn = () =>
            {
                Debug.Log("close notice");
                BlackBg.Pop();
                
                if (BtnPre != null) BtnPre.Interactable.Value = true;

                ResetContent();

            };
            BtnConfirm.DelOnBtn = () =>
            {
                Debug.Log("confirm notice");
                BlackBg.Pop();
                
                if (BtnPre != null) BtnPre.Interactable.Value = true;

                ResetContent();

                // Close skips this callback; only confirm runs it, and it runs last, after the
                // background is popped and the content reset, so it may open another notice.
                if (confirmCallback != null) confirmCallback();
            };
        }

/// <param name="content">提示内容</param>
        public void NoticeInit(string content, string title = "提示", bool hasClose = true, CallBack callback = null, VmBtn btn = null)
        {
            // The panel is pushed first. ResetContent then clears leftovers from any earlier
            // notice before the new title, text and close flag are written.
            BlackBg.Push<UiNotice>();

            

            ResetContent();

            TxtNotice.Value = content;
            TxtTitle.Value = title;
            HasClose.Value = hasClose;

            confirmCallback = callback;

            // When no btn is given, confirm is enabled. ResetContent has already enabled it, so
            // both branches leave the confirm button interactable.
            if (btn != null) BtnPre = btn;
            else  BtnConfirm.Interactable.Value = true;
        }

        /// <summary>
        /// Restores the default texts and re-enables both buttons. It runs on every open and every
        /// close, so a new notice never starts with the previous message.
        /// </summary>
        private void ResetContent()
        {
            TxtTitle.Value = "提示";
            TxtNotice.Value = "......";
            BtnConfirm.Interactable.Value = true;
            BtnClose.Interactable.Value = true;
        }
    }
}
