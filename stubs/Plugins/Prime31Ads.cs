// Stand-in for the Prime31 ad plugins (Chartboost, ChartboostAndroid, AdMob, AdMobAndroidManager):
// no ad network is reached. Caching or requesting an ad makes it ready; showing a ready one prints
// it with its tag and uses it up.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class Chartboost
    {
        private static readonly HashSet<string> mobjInterstitials = new HashSet<string>();
        private static readonly HashSet<string> mobjMoreApps = new HashSet<string>();

        public static void init(string _strAppId, string _strAppSignature, string _strAppIdIos, string _strSignatureIos, bool _bShouldRequestInterstitials)
        {
            Console.WriteLine("Chartboost: init " + _strAppId);
        }

        public static void cacheInterstitial(string _strTag) { mobjInterstitials.Add(_strTag); }

        public static bool hasCachedInterstitial(string _strTag) { return mobjInterstitials.Contains(_strTag); }

        public static void showInterstitial(string _strTag)
        {
            if (mobjInterstitials.Remove(_strTag))
                Console.WriteLine("Chartboost: interstitial shown [" + _strTag + "]");
        }

        public static void cacheMoreApps(string _strTag) { mobjMoreApps.Add(_strTag); }

        public static bool hasCachedMoreApps(string _strTag) { return mobjMoreApps.Contains(_strTag); }

        public static void showMoreApps(string _strTag)
        {
            if (mobjMoreApps.Remove(_strTag))
                Console.WriteLine("Chartboost: more apps shown [" + _strTag + "]");
        }
    }

    public static class ChartboostAndroid
    {
        public static void setImpressionsUseActivities(bool _bUseActivities) { }
    }

    public static class AdMob
    {
        private static bool mbInterstitialReady;

        /// <summary>
        /// Both unit ids are ignored and the interstitial is ready at once, whereas the real AdMob
        /// plugin loads it over the network and is ready only after it arrives.
        /// </summary>
        public static void requestInterstital(string _strAndroidUnitId, string _strIosUnitId) { mbInterstitialReady = true; }

        public static bool isInterstitalReady() { return mbInterstitialReady; }

        /// <summary>Shows the ready interstitial, which the player closes at once.</summary>
        public static void displayInterstital()
        {
            if (!mbInterstitialReady)
                return;
            mbInterstitialReady = false;
            Console.WriteLine("AdMob: interstitial shown");
            AdMobAndroidManager.RaiseInterstitialDismissed();
        }

        public static void hideBanner(bool _bShouldHide)
        {
            Console.WriteLine("AdMob: banner " + (_bShouldHide ? "hidden" : "shown"));
        }
    }

    public static class AdMobAndroidManager
    {
        public static event Action interstitialDismissingScreenEvent;

        internal static void RaiseInterstitialDismissed()
        {
            if (interstitialDismissingScreenEvent != null)
                interstitialDismissingScreenEvent();
        }
    }
}
