/*
 * Requests a banner ad through the ad SDK and sends its load and interaction events to two nested
 * callback objects. LoadBannerAd builds the ad unit and starts the request. The SDK then reports
 * loading and waterfall fill failures to BannerAdCallback, and show, click and dismiss to
 * BannerAdInteractionCallback. HideBannerAd calls a static destroy method that takes no argument
 * naming a banner.
 */
using ByteDance.Union;
using UnityEngine;

public class GroMore_Banner
{
    private ABUBannerAd bannerAd;
    public void LoadBannerAd()
    {
        string id = "";
        id = "YOUR_BANNER_CODE_ID";
        // The accepted size is the full screen width and a tenth of its height, so a 1080x2400
        // screen asks for 1080x240. The banner refreshes itself every 20 seconds.
        ABUBannerAd.LoadBannerAd(new ABUAdUnit.Builder()
                .SetCodeId(id)
                .SetAutoRefreshTime(20)
                .SetImageAcceptedSize(Screen.width, Screen.height / 10)
                .Build(),
            new BannerAdCallback(this), new BannerAdInteractionCallback(this)
        );
    }

    public void HideBannerAd()
    {
        ABUBannerAd.destroyBannerAd();
    }

    private class BannerAdCallback : ABUBannerAdCallback
    {
        private GroMore_Banner example;

        public BannerAdCallback(GroMore_Banner example)
        {
            this.example = example;
        }
        public void OnError(int code, string message)
        {
            string tipStr = "OnError-- code : " + code + "--message : " + message;
        }

        public void OnBannerAdLoad(ABUBannerAd ad)
        {
            Debug.Log("<Unity Log>...OnBannerAdLoad");
        }
        public void OnWaterfallRitFillFail(string fillFailMessageInfo)
        {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }
    }

    private class BannerAdInteractionCallback : ABUBannerAdInteractionCallback
    {
        private GroMore_Banner example;

        public BannerAdInteractionCallback(GroMore_Banner example)
        {
            this.example = example;
        }
        public void OnAdClicked()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdClicked");
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdShow");
            // These static getters describe the ad that was shown: its ecpm, network rit id and
            // network platform.
            string ecpm = ABUBannerAd.GetPreEcpm();
            string adnRitId = ABUBannerAd.GetAdNetworkRitId();
            ABUAdnType adnType = ABUBannerAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best BannerAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + adnRitId);
        }

        public void OnAdDismiss()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdDismiss");
        }
    }
}
