/*
 * View-model for an ads test screen, whose BtnTxAdsWx handler calls AdsMgr.PlatformInit to set up
 * the ad platform.
 */
using QFramework;

public class VmAdsTest : VmBase
{
    #region 用户设置

    public VmBtn BtnTxAdsWx = new VmBtn();
    public VmBtn BtnCsjAdsWx = new VmBtn();
  
    #endregion

    #region 用户余额

    public VmBtn BtnTest = new VmBtn();
    public VmAdsTest()
    {
        BtnTxAdsWx.DelOnBtn += () =>
        {
            Singleton<AdsMgr>.Instance.PlatformInit();
        };

        BtnCsjAdsWx.DelOnBtn += () =>
        {
        };
        BtnTest.DelOnBtn += () =>
        {
        };
    }

    #endregion
}
