// Stands in for the two ad plug-ins (AdMob and the video ads): they keep what is loaded and print each call.
using System;

namespace admob
{
    public enum AdSize { Banner }

    public enum AdPosition { BOTTOM_CENTER }

    public class Admob
    {
        internal static Admob instance;
        bool interstitialLoaded;

        public static Admob Instance()
        {
            return instance ?? (instance = new Admob());
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            Console.WriteLine("admob: init " + bannerId + " " + interstitialId);
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY)
        {
            Console.WriteLine("admob: banner " + size + " at " + position);
        }

        public void loadInterstitial()
        {
            interstitialLoaded = true;
            Console.WriteLine("admob: interstitial loaded");
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            interstitialLoaded = false;
            Console.WriteLine("admob: interstitial shown");
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Video ads with one video always cached on the device.
    /// </summary>
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show()
        {
            Console.WriteLine("video ad shown");
        }
    }
}
