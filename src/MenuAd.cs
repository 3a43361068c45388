/*
 * Serializable menu ad settings: a list of excluded menu ads plus one Caltavo entry.
 */
using System.Collections.Generic;

[System.Serializable]
public struct MenuAd
{
    public List<string> excludeMenuAds;
    public Caltavo CaltaVoAd;
}
