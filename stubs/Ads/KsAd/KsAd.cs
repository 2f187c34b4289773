// Stand-in for the Kuaishou ad SDK (KsAd): its reward video runs on the phone's side (the activity's showKsRewardAd, see stubs/Android); this holds its test switch.
namespace KsAd
{
    public static class KsAdSDK
    {
        /// <summary>Set by a test: the next reward video reports "error:code:message" instead of playing.</summary>
        public static bool FailNext;
    }
}
