/// <summary>
/// Serializable ad entry with landscape and portrait links and a package name, plus CaltaVo reward
/// kinds.
/// </summary>
[System.Serializable]
public struct Caltavo
{
    public string Landscape_Link;
    public string Portrait_Link;
    public string PackageName;
}

/// <summary>
/// CaltaVo Ad Enums
/// </summary>
public enum RewardType_CaltaVo
{
    Revive, DoubleReward, SpinVideoReward, WatchVideoReward
}
