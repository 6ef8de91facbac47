// Stand-in for the ad mediation calls (launch content and interstitials). No ad network can be
// reached: each request is printed, nothing is shown.
using UnityEngine;

public class AdManager
{
    public static void ShowPHContent(string placement)
    {
        Debug.Log("AdManager: show content " + placement + ": no ad available");
    }

    public static void ShowMopub()
    {
        Debug.Log("AdManager: show interstitial: no ad available");
    }
}
