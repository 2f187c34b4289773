/*
 * Shared state for the detail page. It holds the list, the title and a no-data flag that starts
 * true. Its back button closes the UiBalanceDetail panel.
 */
using Loxodon.Framework.ViewModels;
using UnityEngine;

namespace QFramework.Example
{
    public class VmDetails : VmPage
    {
        public int type;
        public VmList mList = new VmList();
        /// <summary>
        /// 页面标题
        /// </summary>
        public VmString TxtTitle = new VmString();
        public VmBool GoNoData = new VmBool(true);

        public VmBtn BtnBack = new VmBtn();

        public VmDetails()
        {
            BtnBack.DelOnBtn = () =>
            {
                UIKit.ClosePanel<UiBalanceDetail>();
            };
        }
    }
    
}
