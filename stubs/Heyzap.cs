// Stand-in for the Heyzap ad SDK: prints what it is asked. Fetch makes one rewarded ad available
// and Show takes it; Finish is the host's part, the viewer finishing or leaving the shown ad.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: start " + publisherId);
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static bool available, showing;
        static AdDisplayListener listener;

        public static void Fetch()
        {
            Console.WriteLine("Heyzap: rewarded ad fetched");
            available = true;
        }
        public static bool IsAvailable()
        {
            return available;
        }
        public static void Show()
        {
            Console.WriteLine(available ? "Heyzap: rewarded ad showing" : "Heyzap: no rewarded ad to show");
            showing = available;
            available = false;
        }
        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }
        /// <summary>The viewer finishes or leaves the shown ad; false when none is showing.</summary>
        public static bool Finish(bool complete)
        {
            if (!showing) return false;
            showing = false;
            if (listener != null) listener(complete ? "incentivized_result_complete" : "incentivized_result_incomplete", "");
            return true;
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("Heyzap: interstitial ad shown");
        }
    }
}
