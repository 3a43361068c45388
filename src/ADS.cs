/// <summary>
/// Names the ad networks and the ad formats that settings refer to.
/// </summary>
public enum ADS
{
    CALTAVO,
    UNITY,
    ADMOB,
    VUNGLE,
    IRONSOURCE
}

public enum ADTYPE
{
    BANNER,
    INTERSTITIAL
}
