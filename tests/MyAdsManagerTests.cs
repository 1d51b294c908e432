using System;
using System.Collections.Generic;
using System.IO;
using com.unity3d.player;
using UnityEngine.UI;
using Xunit;

// The tests share the singleton and the stand-ins' static state, so they stay in one class.
public class MyAdsManagerTests
{
    readonly MyAdsManager ads = MyAdsManager.Instance;
    /// <summary>
    /// Each callback call appends one "type result" entry, in order.
    /// </summary>
    readonly List<string> results = new List<string>();

    void Listen()
    {
        ads.SetCallback((adsType, result) => results.Add(adsType + " " + result));
    }

    [Fact]
    public void InstanceIsOneObject()
    {
        Assert.Same(ads, MyAdsManager.Instance);
    }

    [Theory]
    [InlineData("TAP TO PLAY", "点击开始")]
    [InlineData("Play", "选择")]
    [InlineData("play", "选择")]
    [InlineData("You earned 5 Stars", "您获得了 5 星星")]
    [InlineData("no such label", "no such label")]
    public void TranslateUsesTheTable(string label, string expected)
    {
        Text text = new Text { text = label };
        ads.Translate(text);
        Assert.Equal(expected, text.text);
    }

    [Fact]
    public void ShowAdsNotLoadedFailsAtOnceAndRequestsIt()
    {
        Listen();
        Assert.False(ads.IsAdsAvailable(eMyAdsTypes.LOGIN_REWARD, ""));
        ads.ShowAds(eMyAdsTypes.LOGIN_REWARD, "");
        Assert.Equal(new[] { "LOGIN_REWARD False" }, results);
        Assert.True(ads.IsAdsAvailable(eMyAdsTypes.LOGIN_REWARD, ""));
    }

    [Fact]
    public void ShowAdsLoadedReportsTheViewerOnce()
    {
        try
        {
            foreach (bool watched in new[] { true, false })
            {
                UnityPlayer.watchToEnd = watched;
                Listen();
                Assert.True(ads.RequestAds(eMyAdsTypes.REWARD_VIDEO, ""));
                ads.ShowAds(eMyAdsTypes.REWARD_VIDEO, "");
            }
            // A late result after both callbacks were used must add no third entry.
            ads.OnAdsCompleted("2");
            Assert.Equal(new[] { "REWARD_VIDEO True", "REWARD_VIDEO False" }, results);
        }
        finally
        {
            UnityPlayer.watchToEnd = true;
        }
    }

    [Fact]
    public void PhoneResultsParseTheTypeNumber()
    {
        Listen();
        // Unparsable text is expected to report nothing and leave the callback set for the next
        // valid number.
        ads.OnAdsCompleted("abc");
        ads.OnAdsCompleted("0");
        Listen();
        ads.OnAdsRejected("abc");
        ads.OnAdsRejected("8");
        Assert.Equal(new[] { "FULL_SCREEN True", "LOGIN_REWARD False" }, results);
    }

    [Fact]
    public void HideAdsAndShowToastReachThePhone()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            ads.HideAds(eMyAdsTypes.NATIVE);
            ads.ShowToast("hello");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("hiding ad 6", output.ToString());
        Assert.Contains("toast hello", output.ToString());
        Assert.DoesNotContain("#No hideAds", output.ToString());
    }
}
