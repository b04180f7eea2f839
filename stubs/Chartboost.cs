// Stand-in for the Chartboost ad SDK: prints what it is asked.
using System;

namespace ChartboostSDK
{
    public static class CBLocation
    {
        public const string Default = "Default";
    }

    public static class CBExternal
    {
        public static void cacheInterstitial(string location)
        {
            Console.WriteLine("Chartboost: interstitial cached at " + location);
        }
        public static void showInterstitial(string location)
        {
            Console.WriteLine("Chartboost: interstitial shown at " + location);
        }
    }
}
