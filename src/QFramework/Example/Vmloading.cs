/*
 * Holds loading progress values; ShowUi opens UiLoading on the common layer and sets the target to
 * 0.8.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmLoading:VmBase
    {
        public VmFloat mPrecent = new VmFloat();
        public VmFloat mTarget = new VmFloat();
        // 显示加载页
        public void ShowUi()
        {
            UIKit.OpenPanel<UiLoading>(UILevel.Common);
            mTarget.Value = 0.8f;
        }
    }
}
