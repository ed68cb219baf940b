// Stand-in for the ad service (UnityEngine.Advertisements): an advert is always ready, and showing
// one prints a line and returns when it has ended. No advert is fetched.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>How many adverts have been shown in this process.</summary>
        public static int shown;
        public static bool isShowing { get; private set; }

        public static bool IsReady() { return true; }

        public static void Show()
        {
            isShowing = true;
            shown++;
            Console.WriteLine("Advert shown");
            isShowing = false;
        }
    }
}
