/*
 * Holds the app id, ad placement ids and log tag as public static strings that ad code reads, as
 * BannerExample does with bannerPosId and tagForLog; they are static rather than const, so they
 * can be reassigned at run time before an ad is created.
 */
using UnityEngine;

public class Constants
{
    public static string nativeExpressPosId = "1";
    public static string nativeExpressVideoPosId = "1";
    
    public static string appid = "YOUR_APP_ID";

    public static string bannerPosId = "YOUR_BANNER_POS_ID";

    public static string splashPosId = "YOUR_SPLASH_POS_ID";

    public static string splashVideoPosId = "YOUR_SPLASH_VIDEO_POS_ID";

    public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID";

    //插屏视频广告
    public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_POS_ID";
    //插屏图文广告
    public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_POS_ID";
        
    //插屏全屏视频广告
    public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_POS_ID";
    public static string tagForLog = "GDT_UNITY_LOG";
}
