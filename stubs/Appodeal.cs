// Stand-in for the Appodeal ad SDK: no network and no ads. An ad type counts as loaded once it is
// initialized, while its auto-caching is on (it is unless setAutoCache turned it off); show and
// hide write a line to the console's error stream. A rewarded video that show started ends when
// the player watches or closes it (StandIn.Host.EndVideo), and its listener is told.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoFinished(double amount, string name);
        void onRewardedVideoClosed(bool finished);
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1, BANNER = 2, BANNER_TOP = 4, REWARDED_VIDEO = 8;
        internal static int initialized, notCached;
        internal static bool videoShown;
        internal static IRewardedVideoAdListener rewardedVideoListener;

        public static void initialize(string appKey, int adTypes) => initialized |= adTypes;

        public static void setAutoCache(int adTypes, bool autoCache) => notCached = autoCache ? notCached & ~adTypes : notCached | adTypes;

        public static bool isLoaded(int adTypes) => (initialized & adTypes) == adTypes && (notCached & adTypes) == 0;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideoListener = listener;

        public static void show(int adTypes)
        {
            Console.Error.WriteLine("Appodeal show " + Name(adTypes));
            videoShown |= adTypes == REWARDED_VIDEO && isLoaded(adTypes);
        }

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
