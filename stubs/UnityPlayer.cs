// Stand-in for the phone's Java side, the ad service and its host activity, which do not run here:
// reached through the AndroidJavaClass stand-in, holding only the members that MyAdsManager calls.
// Ads load at once, and results go back as the phone sends them, by UnitySendMessage.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// Whether the viewer watches a shown ad to the end.
        /// </summary>
        public static bool watchToEnd = true;

        public static readonly Activity currentActivity = new Activity();

        static readonly HashSet<int> loaded = new HashSet<int>();

        public static bool requestAds(int adsType, string arg)
        {
            loaded.Add(adsType);
            return true;
        }

        public static bool isAdsAvailable(int adsType, string arg)
        {
            return loaded.Contains(adsType);
        }

        public static void showAds(int adsType, string arg)
        {
            Console.WriteLine("phone: showing ad " + adsType + ", " + arg);
            loaded.Remove(adsType);
            UnitySendMessage("MyAdsManager", watchToEnd ? "OnAdsCompleted" : "OnAdsRejected", adsType.ToString());
        }

        public static void hideAds(int adsType)
        {
            Console.WriteLine("phone: hiding ad " + adsType);
        }

        public static void showToast(string text)
        {
            Console.WriteLine("phone: toast " + text);
        }

        public static void UnitySendMessage(string objectName, string methodName, string text)
        {
            GameObject.Find(objectName).SendMessage(methodName, text);
        }

        public class Activity
        {
            public void runOnUiThread(AndroidJavaRunnable runnable)
            {
                runnable();
            }
        }
    }
}
