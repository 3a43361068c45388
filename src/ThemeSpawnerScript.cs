/*
 * Trigger that fires when the Player-tagged object enters and the saved count of crossed
 * checkpoints has reached MyGameConstants.GamePlayUnlockTotalCharacters; it then asks
 * GamePlayManagerScript to spawn the opposite half set of themes.
 */
using UnityEngine;

public class ThemeSpawnerScript : MonoBehaviour
{
    public ThemeSet themeSet;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (GameDataHandler.Instance.GameData.CheckPointsCrossed >= MyGameConstants.GamePlayUnlockTotalCharacters)
            {
                print("Spawn Theme Now");
                // A first-half trigger spawns the second half and a second-half trigger spawns the
                // first, so the two sets keep alternating.
                if (themeSet == ThemeSet.FirstHalfSet)
                {
                    GamePlayManagerScript.Instance.SecondHalfSetOfThemes();
                }
                else if (themeSet == ThemeSet.SecondHalfSet)
                {
                    GamePlayManagerScript.Instance.FirstHalfSetOfThemes();
                }
            }
        }
    }
}
