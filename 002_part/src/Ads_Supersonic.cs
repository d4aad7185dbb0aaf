/*
 * Initialises the Supersonic SDK on Start and opens its offer wall on request. When no wall is
 * available it calls Init again instead, and every step records its outcome in the public log
 * string.
 */
using UnityEngine;

public class Ads_Supersonic : MonoBehaviour
{
    public string log = "Starting Supersonic";

    string appKey = "YOUR_SUPERSONIC_APP_KEY";
    string userId = "";

    void Start()
    {
        Supersonic.Init(appKey, userId);
        log = "Initializing Supersonic";
    }

    public void showOfferwall()
    {
        if (Supersonic.IsOfferwallAvailable())
        {
            Supersonic.ShowOfferwall();
            log = "Showing Supersonic Offerwall";
        }
        else
        {
            // A failed request shows nothing. It only re-runs Init, so the user has to ask again
            // once the wall has become available.
            Supersonic.Init(appKey, userId);
            log = "Offerwall Not Available";
        }
    }
}
