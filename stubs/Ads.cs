// Stand-ins for the ad SDKs (Unity Ads, AdMob, Heyzap, StartApp). Ads are services and are not
// rebuilt: nothing is ready or available unless the host says so; what is shown is only recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // The zones the host made ready ("" for the default one), and the result a view ends with.
        public static readonly HashSet<string> readyZones = new HashSet<string>();
        public static ShowResult result = ShowResult.Failed;
        public static int shown;

        public static bool IsReady() => readyZones.Contains("");
        public static bool IsReady(string zone) => readyZones.Contains(zone);
        public static void Show() => shown++;

        public static void Show(string zone, ShowOptions options)
        {
            shown++;
            options.resultCallback(result);
        }

        internal static void Reset()
        {
            readyZones.Clear();
            result = ShowResult.Failed;
            shown = 0;
        }
    }
}

namespace admob
{
    public enum AdSize { Banner, MediumRectangle }

    public enum AdPosition { TOP_LEFT, TOP_CENTER, BOTTOM_RIGHT }

    public class Admob
    {
        private static readonly Admob instance = new Admob();
        public readonly HashSet<string> banners = new HashSet<string>();
        public readonly List<string> nativeBannersRemoved = new List<string>();
        public bool interstitialReady;
        public int interstitialsShown;

        public static Admob Instance() => instance;
        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) => banners.Add(instanceName);
        public void removeBanner(string instanceName) => banners.Remove(instanceName);
        public void removeNativeBanner(string instanceName) => nativeBannersRemoved.Add(instanceName);
        public bool isInterstitialReady() => interstitialReady;
        public void loadInterstitial() { }
        public void showInterstitial() => interstitialsShown++;

        internal void Reset()
        {
            banners.Clear();
            nativeBannersRemoved.Clear();
            interstitialReady = false;
            interstitialsShown = 0;
        }
    }
}

namespace Heyzap
{
    public static class HZVideoAd
    {
        public static bool available;
        public static bool isAvailable() => available;
        public static void show() { }
    }

    public static class HZInterstitialAd
    {
        public static bool available;
        public static bool isAvailable() => available;
        public static bool IsAvailable() => available;
        public static void show() { }
        public static void Show() { }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static int adsLoaded, adsShown;
        public static void loadAd() => adsLoaded++;
        public static void showAd() => adsShown++;
        // No ad takes the back key.
        public static bool onBackPressed(string gameObjectName) => false;
    }
}

// Stand-in for the screenshot tool's namespace, which HealthScript names and does not use.
namespace DarkArtsStudios.ScreenshotCreator
{
    internal static class Unused
    {
    }
}
