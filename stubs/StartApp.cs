// Stand-in for the StartApp ad plug-in, which can't be had here: a banner that is shown or removed,
// and one ad that is loaded and then shown when back is pressed.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        public static bool bannerShown, adLoaded;

        /// <summary>
        /// Type and position are ignored; the banner is only printed.
        /// </summary>
        public static void addBanner(BannerType type, BannerPosition position)
        {
            if (!bannerShown)
                Console.WriteLine("banner shown");
            bannerShown = true;
        }

        public static void removeBanner(BannerPosition position)
        {
            if (bannerShown)
                Console.WriteLine("banner removed");
            bannerShown = false;
        }

        public static void loadAd()
        {
            adLoaded = true;
        }

        public static bool onBackPressed(string gameObjectName)
        {
            if (!adLoaded)
                return false;
            adLoaded = false;
            Console.WriteLine("ad shown");
            return true;
        }
    }
}
