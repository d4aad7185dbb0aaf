/*
 * Plays AdColony rewarded (V4VC) and plain video ads, and credits a diamond when a finished video
 * was really shown. Start calls Initialize, which subscribes the two SDK callbacks and configures
 * the SDK with the V4VC zone. Both play methods run Initialize again instead of showing anything
 * when their zone has no ad ready. showRewardedVideo stores "ua" as the video choice, so
 * Ads_Controller sends the next request to the Unity Ads component. The public log string holds
 * the last step taken.
 */
using UnityEngine;

public class Ads_AdColony : MonoBehaviour
{
    public SImpanData simpanData;
    public Ads_TapJoy tj;
    public Ads_Supersonic ss;
    public Ads_StartApp sa;
    public Ads_NativeX nx;

    public string log = "Starting App";

    public long coin = 50;

    string appId = "YOUR_ADCOLONY_APP_ID";
    string adZoneVideo = "";
    string adZoneV4VC = "YOUR_ADCOLONY_ZONE_ID";
    string V4VCKey = "YOUR_ADCOLONY_V4VC_KEY";

    public void Initialize()
    {
        // PlayAVideo and PlayV4VCAd call this again whenever no ad is available, so the handlers
        // are taken off before they are added: each stays subscribed once.
        AdColony.OnVideoFinished -= OnVideoFinished;
        AdColony.OnVideoFinished += OnVideoFinished;
        AdColony.OnV4VCResult -= OnV4VCResult;
        AdColony.OnV4VCResult += OnV4VCResult;

        string version = "version:1.0,store:google";

        AdColony.Configure(version, appId, new string[] { adZoneV4VC });
        log = "Initializing Ad Colony";
    }

    public void showRewardedVideo()
    {
        // With both popup flags false, this goes straight to ShowV4VC when an ad is available.
        this.PlayV4VCAd(adZoneV4VC, false, false);
        Debug.Log(simpanData.GetPlayerVideoAds());
        simpanData.SetPlayerVideoAds("ua");
    }


    public void PlayAVideo(string zoneID)
    {
        log = "Trying to play AdColony Video Ad";
        if (AdColony.IsVideoAvailable(zoneID))
        {
            AdColony.ShowVideoAd(zoneID);
            log = "Playing AdColony Video Ad";
        }
        else
        {
            // The caller gets no ad this time; the SDK is only configured again and the log
            // updated.
            Initialize();
            log = "Video Not Available";
        }
    }

    /// <summary>
    /// prePopup picks OfferV4VC over ShowV4VC, and postPopup is handed to either one unchanged.
    /// </summary>
    public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
    {
        if (AdColony.IsV4VCAvailable(zoneID))
        {
            log = "Play AdColony V4VC Ad";
            if (prePopup == true)
            {
                AdColony.OfferV4VC(postPopup, zoneID);
            }
            else
            {
                AdColony.ShowV4VC(postPopup, zoneID);
            }
        }
        else
        {

            Initialize();
        }
    }


    void Start()
    {

        this.Initialize();

    }

    //// Video
    void OnVideoFinished(bool ad_was_shown)
    {
        // Credits one diamond only when an ad was actually shown.
        if (ad_was_shown)
        {
            simpanData.SetPlayerActualDiamonds(1);
        }
        log = "Finished AdColony Video " + simpanData.GetPlayerVideoAds();
    }

    //// Virtual Currency
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            log = "V4VC SUCCESS: name = " + name + ", amount = " + amount;
        }
        else
        {
            log = "V4VC FAILED!";
        }
    }



}
