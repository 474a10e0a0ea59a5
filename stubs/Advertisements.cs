// Stand-in for the ad network (UnityEngine.Advertisements): only what WatchBanner and WatchVideo
// call; it prints what it would show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Console.WriteLine("ads: showing " + placementId);

        public static class Banner
        {
            public static void Show(string placementId) => Console.WriteLine("ads: showing banner " + placementId);
            public static void Hide() => Console.WriteLine("ads: banner hidden");
        }
    }
}
