// Stand-in for the welvabex platform SDK's app services, ads and analytics: the maker's SDK can't be had here.
// Ads are never shown, promo/share are empty, the signature check can't pass (the stand-in can't show the
// app's signature), dialogs answer at once; toasts, ads and events are printed.
using System;
using System.Collections.Generic;

namespace welvabex
{
    public delegate void OpenAdResultCallback(bool isSuccess);

    public class GameUserInfo
    {
        public string user_name = "";
        public int sex;
        public string head_id = "0";
        public string score = "";
    }

    public class GameRankUserInfo
    {
        public int rank_id;
        public string user_name = "";
        public string score = "";
        public string head_id = "0";
    }

    public class LyGames
    {
        public static bool checkSignature()
        {
            return false;
        }

        public static string getPromotAppIconPath()
        {
            return "";
        }

        public static string getWhShareIconPath()
        {
            return "";
        }

        public static bool openPromotApp()
        {
            return false;
        }

        public static bool openWhShare()
        {
            return false;
        }

        public static void showToast(string text)
        {
            Console.WriteLine("toast: " + text);
        }

        public static void openExitGame(Action<bool> callback)
        {
            callback?.Invoke(true);
        }

        public static void openComment(Action callback)
        {
            callback?.Invoke();
        }

        public static bool isComment()
        {
            return true;
        }

        public static bool checkJumpMarket()
        {
            return true;
        }

        public static bool isBadWord(string text)
        {
            return false;
        }

        public static void removeSplashScreen()
        {
        }
    }

    public class LyAds
    {
        public static void openAd(string placement, OpenAdResultCallback callback)
        {
            Console.WriteLine("ad: " + placement);
            callback?.Invoke(false);
        }

        public static void closeAllBannerAd()
        {
        }
    }

    public class LyAnalytics
    {
        public static void eventNum(string name, Dictionary<string, string> parameters = null)
        {
            Console.WriteLine("event: " + name);
        }

        public static void eventValue(string name, Dictionary<string, string> parameters, int value)
        {
            Console.WriteLine("event: " + name);
        }
    }
}
