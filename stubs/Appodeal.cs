// Stand-in for the Appodeal ad SDK: no network and no ads. An ad type counts as loaded once it is
// initialized, while its auto-caching is on (it is unless setAutoCache turned it off); show and
// hide write a line to the console's error stream.
using System;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1, BANNER = 2, BANNER_TOP = 4, REWARDED_VIDEO = 8;
        internal static int initialized, notCached;

        public static void initialize(string appKey, int adTypes) => initialized |= adTypes;

        public static void setAutoCache(int adTypes, bool autoCache) => notCached = autoCache ? notCached & ~adTypes : notCached | adTypes;

        public static bool isLoaded(int adTypes) => (initialized & adTypes) == adTypes && (notCached & adTypes) == 0;

        public static void show(int adTypes) => Console.Error.WriteLine("Appodeal show " + Name(adTypes));

        public static void hide(int adTypes) => Console.Error.WriteLine("Appodeal hide " + Name(adTypes));

        static string Name(int adTypes) => adTypes switch
        {
            INTERSTITIAL => "INTERSTITIAL",
            BANNER => "BANNER",
            BANNER_TOP => "BANNER_TOP",
            _ => "REWARDED_VIDEO"
        };
    }
}
