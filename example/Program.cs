// The start: no Unity game runs here, so this program plays the game's part.
using System;
using UnityEngine.UI;

MyAdsManager ads = MyAdsManager.Instance;
Action<eMyAdsTypes, bool> print = (adsType, result) => Console.WriteLine("Ad result: " + adsType + " " + result);

// Not loaded yet: the result is False, and ShowAds asks the phone for the ad.
ads.SetCallback(print);
ads.ShowAds(eMyAdsTypes.REWARD_VIDEO, "");
// The callback is one-shot, so it is set again; now the ad is loaded and watched to the end.
ads.SetCallback(print);
ads.ShowAds(eMyAdsTypes.REWARD_VIDEO, "");

ads.HideAds(eMyAdsTypes.NATIVE);
ads.ShowToast("Thanks for watching");

foreach (string label in args)
{
    Text text = new Text { text = label };
    ads.Translate(text);
    Console.WriteLine(label + " -> " + text.text);
}
