/*
 * Shows a rewarded video on the zoneId placement, after Start has initialized the SDK with test
 * mode off. showRewardedVideo stores "ac" as the video choice, so Ads_Controller sends the next
 * request to the AdColony component. HandleShowResult gets the outcome, and only Finished passes 1
 * to SetPlayerActualDiamonds.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class Ad_UnityAds : MonoBehaviour
{
    public SImpanData simpanData;
    public string zoneId = "rewardedVideo";
    public string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Start() {
        Advertisement.Initialize(gameId, false);
    }

    public void showRewardedVideo() {

        Debug.Log(simpanData.GetPlayerVideoAds());
        simpanData.SetPlayerVideoAds("ac");
        // When no ad is ready, nothing plays and no callback comes, but the choice stored above
        // has already switched.
        if (Advertisement.IsReady(zoneId))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = new Action<ShowResult>(HandleShowResult);
            Advertisement.Show(zoneId, options);
        }
        else
        {
            return;
        }

    }

    
    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded 1 diamond.");
                simpanData.SetPlayerActualDiamonds(1);
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }



}
