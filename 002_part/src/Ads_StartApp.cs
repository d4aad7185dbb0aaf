/*
 * Wraps StartApp banner, interstitial and rewarded video calls. Start initializes the wrapper and
 * preloads a full-page ad. showInterstitial, onFailedToReceiveAd and adHidden each load another
 * full-page ad, so one is waiting next time. showRewardedVideo attaches a listener that passes 1
 * to SetPlayerActualDiamonds on video completion.
 */
using UnityEngine;
using StartApp;

public class Ads_StartApp : MonoBehaviour
{
    public SImpanData simpanData;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_Supersonic ss;
    public Ads_NativeX nx;


    void Start()
    {
        StartAppWrapper.init();
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
    }

    public void showBanner()
    {
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
        simpanData.SetPlayerBannerAds("ac");
    }

    public void hideBanner()
    {
        StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
    }

    public void showRewardedVideo()
    {
        var listener = new VideoListenerImplementation();
        listener.simpanData = simpanData;
        StartAppWrapper.setVideoListener(listener);
        // showAd plays the ad already loaded, so the first call after Start shows the preloaded
        // full-page ad. The loadAd below queues a rewarded video for the next call.
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);

        simpanData.SetPlayerVideoAds("ac");
    }

    public void showInterstitial()
    {
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
    }

    public class VideoListenerImplementation : StartAppWrapper.VideoListener
    {
        public SImpanData simpanData;
        public void onVideoCompleted()
        {
            simpanData.SetPlayerActualDiamonds(1);
            // Loads the next rewarded video right after paying out.
            StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
        }
    }

    public void onReceiveAd()
    {
    }

    public void onFailedToReceiveAd()
    {
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
    }

    public void adHidden()
    {
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
    }

    public void adDisplayed()
    {
    }

    public void adClicked()
    {
    }

}
