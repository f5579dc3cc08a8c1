// Stand-in for Unity Ads: showing the banner marks it shown and prints it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static class Banner
        {
            public static string shown;

            public static void Show(string placementId)
            {
                shown = placementId;
                Console.WriteLine("banner ad shown: " + placementId);
            }
        }
    }
}
