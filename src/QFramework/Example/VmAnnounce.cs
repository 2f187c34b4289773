/*
 * UpdateVm loads a notice's content and id and stores a callback. The close handler calls
 * BlackBg.Pop. When the toggle is on, it also reports the notice as read, then it runs the stored
 * callback.
 */
using UnityEngine;

namespace QFramework.Example
{
    /// <summary>
    /// UiAnnounce 的  VM
    /// </summary>
    public class VmAnnounce : VmBase
    {
        public VmBtn BtnClsoe = new VmBtn();
        public VmString TxtContent = new VmString();
        private CallBack callBack;
        public VmString noticeId = new VmString();

        public VmBool TogNotiify = new VmBool();

        public VmAnnounce()
        {
            BtnClsoe.DelOnBtn = () =>
            {
                BlackBg.Pop();
                if (TogNotiify.Value)
                {
                    ModelUser.Instance.AsyncNoticeRead(noticeId.Value, null);
                    // Sets is_read on the first entry of the stored notice list.
                    DataMng.Instance.mInfoNoticeList.data.list[0].is_read = 1;
                }

                if (callBack != null)
                {
                    callBack();
                }
            };
        }

        public void UpdateVm(ItemNotice itemNotice, CallBack callBack)
        {
            // A null notice keeps the previous text and id but still replaces the callback.
            if (itemNotice != null)
            {
                TxtContent.Value = itemNotice.content;
                noticeId.Value = itemNotice.id;
            }
            this.callBack = callBack;
        }
    }
}
