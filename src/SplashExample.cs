/*
 * Drives a splash ad through loading and showing. LoadSplash or LoadVideoSplash builds a SplashAd
 * for a placement id and requests it. The nested listener then sets the shared static isLoaded
 * flag when the ad arrives, and ShowSplashAd puts the ad into a new Android view container. If
 * ShowSplashAd is called before a load has finished, it only toasts and logs a message and
 * returns.
 */
using QFramework;
using Tencent.GDT;
using ToastPlugin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

 
/// <summary>
/// The private constructor stops other code from creating instances directly, so callers go through
/// the Singleton&lt;SplashExample&gt; base.
/// </summary>
public class SplashExample :Singleton<SplashExample> {
    private SplashExample() {
    }
    public  void LoadSplash()
    {
        InnerLoad(Constants.splashPosId);
    }

    /// <summary>
    /// Preloads on a separate local SplashAd that has no listener, so it neither replaces ad nor
    /// sets isLoaded; ShowSplashAd still needs LoadSplash or LoadVideoSplash first.
    /// </summary>
    public void PreloadSplash()
    {
        SplashAd preloadAd = new SplashAd(Constants.splashPosId);
        preloadAd.Preload();
    }

    public void LoadVideoSplash()
    {
        InnerLoad(Constants.splashVideoPosId);
    }

    private SplashAd ad;
    /// <summary>
    /// Static so the nested listener, which holds no reference to the outer instance, can set it;
    /// InnerLoad clears it and OnAdLoaded sets it.
    /// </summary>
    private static bool isLoaded;
    /// <summary>
    /// Holds the container created by the latest ShowSplashAd call; each show replaces it.
    /// </summary>
    private static AndroidJavaObject container;



    /// <summary>
    /// Clearing isLoaded before creating the new ad makes ShowSplashAd wait for this request's
    /// OnAdLoaded, not an earlier one. The listener, fetch delay and logo are all set on the ad
    /// before LoadFullScreenAd issues the request.
    /// </summary>
    private void InnerLoad(string posId)
    {
        isLoaded = false;
        ad = new SplashAd(posId);
        ad.SetListener(new ExampleSplashAdListener());
        ad.SetFetchDelay(3000);
        // Passed unchanged to SetDeveloperLogo.
        var logo =
            "iVBORw0KGgoAAAANSUhEUgAAAJAAAACQCAYAAADnRuK4AAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAABmJLR0QA/wD/AP+gvaeTAAAAB3RJTUUH4ggeCisVAdTnEAAAFO9JREFUeNrtnXlwXMWdgL9+b05JI40ky5Js6/B9YoyNscFgHHASJzjcV1hIIBtgk7CbqiTkJFsFSVgSQsiGBKq8hGTJAYkDbICAuW1sCKdtsLGxLdmSha1bI41GmvN17x8zXAGCzfSbQ37fH1RBoXm/fvNNn7/uFkophYPDR8TIdwAOxY0jkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWOAI5ZIUjkENWuPIdQM6xLFQ8gdXbR2pvG7K3HzkwiNncgH/VqYfw9yPI7rWAAjOA8DcjfE3gKgfDA4h8lzCnjH2BLAs5MEhqXzvJlr0kt7+O1XEAq6sb2R9CJZOoZJLSi849NIFkHNn1J9TIThAuMEsR3jrw1CJKZyJKZyFK5yG89WmpxjhjUyApsXp6SW7bSfyFl0k8vxmruxc1MgpKpv8fwwAhQAiEYab//VARBm+1/lYENbIHRnajQhvTUrkrEb4mjMrliPJjEWVzwFWR77diC2NKIBUZIfHKdmKPPkXipa2kOrshHn9LFAwBmJqfmvnst6OAZD8q0YsVfglcAYR/KiJ4Asa4TyNKpmeaurHBmBBI9vUTe3wD0UeeJLljNyoSyQhjgKlbmENBgMg81xpBDW9FDb+C7F6LUb4Yo/YcRMUSMEvz/eqypqgFsg50El33BNGHHifVug+SyTxK80G8Q6ZkP7LvIWToaUT5IozaszEqVxR1X6koBZKhQaLrnmB07f2k9rSCUgUozvuRkUmOokIbsIaeQ1Ysway/BFG5DAx/vgM8bIpKIJVIEH/2BUbu+COJV7aDZb3dGS4qMiKpFCr0NKnwyxhVKzAmXYkom0sxTc8VjUBWx0Eid/yB6EOPoiKjYBqHN3IqVIQJMors/Rsq/DLGhEsx6i4smlFbwQukkiliT2wgsuZ/Se3em56nM8eAOO8iXSOpRDdW+03IoecwG65ClC/Kd2AfSkELJPsHiNz+e0bvfSA9hzMWapx/igFKogbWY422YDR8GaPmDDBL8h3YB1KwAiV3tTB8823En3k+/R/GvDzvQJio+AGs1mtRI7swG68C97h8R/W+FKRA8U3PEf7JLemhecGPrOzCAJVEdv4OFWvHnPwdRMmMfAf1HgpLICmJPvIkwzf9Cquz5wiW503So0s1sB4r0Yc57YeIwNH5DupdFE67kEox+uf/I/yjn2F19YzBjnIWCBMVeQ1r99WowU35juZdFMa3lEoxcvd9hG++DTkYPrL6O4eKMFCje7D2fBc1uDHf0bxF/r8pKRlZ+1eGb1mDGo1mFjwd3hdhomJvYO35XsHURHkXKPrw40R+eTtqJFqEM8p5QBioWAdW63Wo4VfyHU1+BYpveJbwz25FDoXzU/MoBVKirBRIeRh/ZwEWkKfzSYWJGm3BarkGNdqSnxgy5E2g5I5dhG+8BdnVm9s+j1LpNTQpEWWluJob8a1cgWfxMYf294YPUbkCUTYP3DWAAJV6O1EtVwgDFdmObLsBkn25ffY7w8jHMb+yt4/Qt68j8dxLuRuqSwkIjKoK3DOn414wD+/SxZgNEzGCFQiP+9A/S0lIDaGS/ajwy6jhzemcn1gHWNFMxmKualSFUX8x5uRv52U1P+cCqWSS8E9uYfTue3PT55ev+HRFIL7jQzrBDv3xqwCP1wlN9mOZ2lt+6KNJoUkPHI0U8cMb4D8jRl2aZWo+rjn8xIiKSoUFPOWaUB4a+Zn+qnjv2ioBzBSzJoJGClzsngA7pR0ZiJ5IDfdB0ksQi6xwCtYtgKEt7h9w9nIW/SOK8Q5Mi3CqXWB4Etc/9DFhn8Uk/j/hnr9NpZ1EWlYXOa5W9+Xw==";
        ad.SetDeveloperLogo(logo);
        ad.LoadFullScreenAd();
    }

    public void ShowSplashAd()
    {
        // When isLoaded is false the second message overwrites the first, so the first text
        // appears only when ad is null while isLoaded is true.
        if (ad == null || !isLoaded)
        {
            var desc = "请先加载广告";
            if (!isLoaded)
            {
                desc = "等待广告加载完成";
            }

            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
            return;
        }

        // The eCPM values are only logged and play no part in deciding whether to show.
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm=" + ad.GetECPM());
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm level=" + ad.GetECPMLevel());

        // A fresh container is created and shown before ShowFullScreenAd renders the ad into it.
        container = AndroidDemoUtils.NewAdContainer();
        AndroidDemoUtils.ShowView(container, false);
        ad.ShowFullScreenAd(container);
    }

    /// <summary>
    /// OnAdLoaded is the only callback that changes state; the others just toast and log their
    /// event, and OnAdTick only logs the time left.
    /// </summary>
    private sealed class ExampleSplashAdListener : ISplashAdListener {
        public void OnAdLoaded() {
            SplashExample.isLoaded = true;
            var desc = "OnAdLoaded";
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnError(AdError error) {
            error.GetErrorCode();
            var errorMsg = error.GetErrorMsg();
            var desc = "OnError" + errorMsg;
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnAdExposured() {
            var desc = "OnAdExposured";
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnAdClicked() {
            var desc = "OnAdClicked";
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnAdShown() {
            var desc = "OnAdShown";
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnAdClosed() {
            var desc = "OnAdClosed";
            ToastHelper.ShowToast(desc, false);
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }

        public void OnAdTick(long leftTime) {
            var desc = "OnAdTick=" + leftTime;
            Debug.unityLogger.Log(Constants.tagForLog, desc);
        }
    }
}
