/*
 * Stands in for the billing bridge that restores subscription benefits when offline. It finds no
 * paid subscription and gives nothing.
 */
using UnityEngine;

public class BridgeManager_Caltavo : MonoBehaviour
{
    public static BridgeManager_Caltavo Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Give_Offline_SubscriptionBenifit()
    {
        Debug.Log("Billing bridge: no paid subscription found, nothing given");
    }
}
