/*
 * Serializable float delays between ads and after level completion or failure.
 */
using UnityEngine;

[System.Serializable]
public struct AdsDelay
{
    public float AdToAdDelay;
    public float LevelCompletedDelay;
    public float LevelFailedDelay;
}
