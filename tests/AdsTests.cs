/*
 * Checks the rewarded-ad offer across three taps on one ControlAds: first while the ad object is
 * still disabled, then after it starts, then declining. The 500 coins are the 300 start balance
 * plus the 200 reward.
 */
using UnityEngine;
using Xunit;

public class AdsTests : HostTest
{
    // The offer, no ad asked for yet (the ad object has not started), a watched ad that opens the reward, hien paying 200, and no.
    [Fact]
    public void RewardedAdPaysAfterItIsWatched()
    {
        GameObject offer = null, dark = null, reward = null;
        Host.Register(0, () =>
        {
            Home();
            offer = Host.Make("dialogAds");
            dark = Host.Make("imgden");
            reward = Host.Make("dialognhanqua");
            foreach (var g in new[] { offer, dark, reward }) g.SetActive(false);
            Host.Add<ControlAds>(Host.Make("box"), "dialogAds", offer, "imgden", dark, "dialognhanqua", reward);
            // Added disabled, so it has not started and holds no ad; that is why the first btnYes
            // only shows the connection notice.
            Host.Add<MobileRewardAd>(Host.Make("ads"), "enabled", false);
        });
        Host.Load(0);
        Host.Frame();
        ControlAds.instance.OnMouseUp();
        Assert.True(offer.activeSelf && dark.activeSelf);
        ControlAds.instance.btnYes();
        Assert.False(offer.activeSelf || dark.activeSelf);
        Assert.Equal("Check internet connection!", Notice());

        // Enabling it and running one frame lets it start and load an ad, so the next btnYes opens
        // the reward dialog instead of the notice.
        MobileRewardAd.instance.enabled = true;
        Host.Frame();
        ControlAds.instance.OnMouseUp();
        ControlAds.instance.btnYes();
        Assert.True(reward.activeSelf && dark.activeSelf);
        Assert.False(offer.activeSelf);
        ControlAds.instance.hien();
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
        Assert.Equal("500", Text("coin"));
        Assert.False(reward.activeSelf || dark.activeSelf);
        // After paying, another ad is already loaded for the next offer.
        Assert.True(MobileRewardAd.instance.rewardBasedVideoAd.IsLoaded());

        ControlAds.instance.OnMouseUp();
        ControlAds.instance.btnno();
        Assert.False(offer.activeSelf || dark.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
    }
}
