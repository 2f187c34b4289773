/*
 * States of a pull-up loading tip, from idle to waiting for load.
 */
namespace SuperScrollView
{
    /// <summary>
    /// 上拉加载提示的状态
    /// </summary>
    public enum LoadingTipStatus
    {
        None,
        WaitRelease,
        WaitLoad,
    }
}
