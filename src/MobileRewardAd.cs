using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class MobileRewardAd : MonoBehaviour
{
    public static MobileRewardAd instance;
    public RewardBasedVideoAd rewardBasedVideoAd;
    [SerializeField] private string adUnitId;
    private void Awake()
    {
        instance = this;
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideoAd.OnAdClosed += HandleRewardBasedVideoClosed;
    }
    // Start is called before the first frame update
    void Start()
    {
        RequestRewardBasedVideo();
    }
    /// <summary>
    /// Asks for the next video; called at start and again after each close.
    /// </summary>
    void RequestRewardBasedVideo()
    {
        rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), adUnitId);
    }
    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        ControlAds.instance.btnReWard();
    }
    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }
}
