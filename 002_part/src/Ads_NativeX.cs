/*
 * Runs the NativeX offerwall (PLAYERGENERATED placement) and a rewarded placement (PAUSEMENU), and
 * turns reward payouts into coins. Start sets up the SDK for Android and fetches the offerwall.
 * OnEnable and OnDisable add and remove the same set of SDK event handlers. Several of those
 * handlers fetch the offerwall again. getReward is the one place rewards are read. It runs before
 * each show, on balance transfer and on ad dismissal, so payouts left from earlier ads are picked
 * up at the next of these.
 */
using UnityEngine;
using System.Collections.Generic;
using NativeX.UnityPlugin;

public partial class Ads_NativeX : MonoBehaviour
{
    public SImpanData simpanData;
    public GUIScriptOnly gScript;
    public Ads_StartApp sa;
    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_Supersonic ss;

    private const int APP_ID_iOS = 0;
    private const int APP_ID_Android = 0;

    private string PUB_USER_ID = "";

    private double _totalRewards;
    private int poin;

    void OnGUI()
    {
    }

    void Start()
    {
        NativeXAndroid androidRef = new NativeXAndroid(APP_ID_Android, PUB_USER_ID);
        NativeXPlugin.Initialize(androidRef, null);

        loadOfferwall();
    }


    public void loadOfferwall()
    {
        NativeXPlugin.FetchAd(NativeXAdPlacement.PLAYERGENERATED);
    }
    public void showOfferwall()
    {
        // Pending rewards are collected before showing, so earlier conversions are credited even
        // when no ad shows now.
        getReward();
        // ShowAd shows the ad when there is one and reports whether it did.
        bool isAdAvailable = NativeXPlugin.ShowAd(NativeXAdPlacement.PLAYERGENERATED, false);
        // With no ad, a new fetch starts and the offerwall chooser stays open; with an ad, the
        // chooser is closed.
        if (!isAdAvailable) { loadOfferwall(); }
        else
        {
            gScript.ClosePilihOfferwall();
        }
    
    }






    public void loadRewardedVideo()
    {
        NativeXPlugin.FetchAd(NativeXAdPlacement.PAUSEMENU);
    }

    public void showRewardedVideo()
    {
        getReward();
        // Stores "ac" so that Ads_Controller's next rewarded request goes to AdColony.
        simpanData.SetPlayerVideoAds("ac");
        bool isAdAvailable = NativeXPlugin.ShowAd(NativeXAdPlacement.PAUSEMENU, false);
        // With no ad ready, this fetches one for next time and falls back at once to the AdColony
        // rewarded video, which stores "ua" over the "ac" set above.
        if (!isAdAvailable) { loadRewardedVideo(); ac.showRewardedVideo();}
        else
        {
            // The diamond is credited as soon as ShowAd reports an ad, not when the video ends.
            simpanData.SetPlayerActualDiamonds(1);
        }

    }

    private void OnEnable()
    {
        NativeXHandler.e_balanceTransfered += e_balanceTransfered;

        NativeXHandler.e_adDismissed += onAdDismissed;
        NativeXPlugin.SDKInitialized += onSDKInitialized;
        NativeXPlugin.AdFetched += onAdFetched;
        NativeXPlugin.NoAdAvailable += onNoAdAvailable;
        // A fetch failure goes to the same handler as an empty fill, so both lead to a new
        // offerwall fetch.
        NativeXPlugin.AdFetchFailed += onNoAdAvailable;
    }

    private void OnDisable()
    {
        NativeXHandler.e_balanceTransfered -= e_balanceTransfered;
        NativeXHandler.e_adDismissed -= onAdDismissed;
        NativeXPlugin.SDKInitialized -= onSDKInitialized;
        NativeXPlugin.AdFetched -= onAdFetched;
        NativeXPlugin.NoAdAvailable -= onNoAdAvailable;
        NativeXPlugin.AdFetchFailed -= onNoAdAvailable;
    }



    #region NativeX Callbacks
    private void e_balanceTransfered()
    {
        getReward();
    }

    private void onSDKInitialized()
    {
        loadOfferwall();
    }

    private void onAdFetched(string placementName)
    {
    }

    private void onNoAdAvailable(string placementName)
    {
        // Placements are matched by the enum's ToString name. A PAUSEMENU miss is ignored, so the
        // rewarded placement is fetched again only when showRewardedVideo finds no ad.
        if (placementName == NativeXAdPlacement.PLAYERGENERATED.ToString())
        {
            loadOfferwall();
        }
        else if (placementName == NativeXAdPlacement.PAUSEMENU.ToString())
        {
        }
    }

    private void onAdDismissed(string placementName, bool converted)
    {
        loadOfferwall();
        if (converted)
        {
            getReward();
        }

        if (placementName == NativeXAdPlacement.PLAYERGENERATED.ToString())
        {
            loadOfferwall();
        }
        else if (placementName == NativeXAdPlacement.PAUSEMENU.ToString())
        {
        }

        // This runs whatever converted says, so pending rewards are read even when the SDK reports
        // no conversion.
        getReward();
    }


    private void delegateAdShow(string placementName, NativeXAdInfo.AdInfoState state)
    {
        if (state == NativeXAdInfo.AdInfoState.OfferCompleted)
        {
            getReward();
        }
    }

    /// <summary>
    /// Makes one SetPlayerActualCoins call per reward, with its Amount cast to int; nothing happens
    /// when the SDK reports no reward available.
    /// </summary>
    void getReward()
    {
        if (NativeXPlugin.IsRewardAvailable())
        {
            List<NativeXReward> rewards = NativeXPlugin.GetRewards();
            foreach (NativeXReward reward in rewards)
            {
                {
                    simpanData.SetPlayerActualCoins((int)reward.Amount);
                }
            }
        }
    }

    #endregion
}
