/*
 * Connects to Tapjoy on Start and shows its offers on request. When it is not connected it calls
 * Connect again instead, and each step records its outcome in the public log string.
 */
using UnityEngine;
using TapjoyUnity;

public class Ads_TapJoy : MonoBehaviour
{
    public string log = "Starting TapJoy";

    string sdkKey = "YOUR_TAPJOY_SDK_KEY";

    void Start()
    {
        Tapjoy.Connect(sdkKey);
        log = "Connecting TapJoy";
    }

    public void showOfferwall()
    {
        if (Tapjoy.IsConnected)
        {
            Tapjoy.ShowOffers();
            log = "Showing TapJoy Offerwall";
        }
        else
        {
            // No offers are shown on this call. A later call succeeds only once IsConnected has
            // become true.
            Tapjoy.Connect(sdkKey);
            log = "TapJoy Not Connected";
        }
    }
}
