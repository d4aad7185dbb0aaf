/*
 * Lives across scene loads and sends user ad requests to the provider components. Start keeps the
 * screen awake, shows a StartApp banner three seconds later and seeds the stored video choice with
 * "ac". Escape opens the exit dialog and shows an interstitial half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads_Controller : MonoBehaviour
{
    public SImpanData simpanData;
    public GUIScriptOnly gScript;

    public Ads_AdColony ac;
    public Ads_TapJoy tj;
    public Ads_Supersonic ss;
    public Ads_StartApp sa;

    public Ads_NativeX nx;
    public Ad_UnityAds ua;

    public string log = "Starting Controller App";

    void OnGUI()
    {
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(showBanner());
        simpanData.SetPlayerVideoAds("ac");
        

    }
	void Update(){
	    if (Input.GetKeyDown(KeyCode.Escape))
        {
            gScript.OpenExit();
            StartCoroutine(showInterstitialDelayed());
        }

	}

    public void exitYes()
    {
        Application.Quit();
    }

    public void exitNo()
    {
        gScript.CloseExit();
    }

    IEnumerator showInterstitialDelayed()
    {
        yield return new WaitForSeconds(0.5f);
        sa.showInterstitial();
    }

    public void showRewardedVideo()
    {
        // The AdColony and Unity Ads components each store the other's code, so requests
        // alternate. At start "ac" sends the first request to AdColony, which stores "ua", so the
        // second goes to Unity Ads, which stores "ac" again. Any value other than "ac" goes to
        // Unity Ads.
        if (simpanData.GetPlayerVideoAds() == "ac")
        {
            ac.showRewardedVideo();
        }else
        {
            ua.showRewardedVideo();
        }
        // This is read after the provider ran, so it shows the choice for the next request.
        log = "Video " + simpanData.GetPlayerVideoAds();
    }

    public void showOfferWall1()
    {
        tj.showOfferwall();
        log = "Offerwall 1";
    }
    public void showOfferWall2()
    {
        ss.showOfferwall();
        log = "Offerwall 2";
    }
    public void showOfferWall3()
    {
        nx.showOfferwall();
        log = "Offerwall 3";
    }

    IEnumerator showBanner()
    {
        yield return new WaitForSeconds(3f);
        sa.showBanner();
        log = "Banner ";
    }

}
