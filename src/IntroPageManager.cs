/*
 * Shows intro hints one at a time, each an icon with its matching description; enabling restarts
 * at the first, each tap advances, and the page hides itself after the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroPageManager : MonoBehaviour
{
    public GameObject[] allIcons;
    public Text descriptionText;
    int currentHintValue;

    string[] descriptionTexts = { "Manage your controls!!", "Unlock new characters!!", "Manage your Leaderboard!!",
                                "Your Achievements!!","Collect cards to redeem Gold!!", "Shop",
                                "Change your preferred language!!", "Spin to unlock new surprises every 24 hours!!",
                                "Share With your Friends!!"};
    private void OnEnable()
    {
        currentHintValue = 0;
        // Hides all icons so only the current hint's icon shows.
        for(int i=0;i<allIcons.Length;i++)
        {
            allIcons[i].SetActive(false);
        }
        allIcons[currentHintValue].SetActive(true);
        descriptionText.text = descriptionTexts[currentHintValue];
    }

    public void TapToContinueClick()
    {
        currentHintValue++;
        allIcons[currentHintValue - 1].SetActive(false);
        // Nine matches the description count; a tap at index 8 reaches 9 and closes the page.
        if (currentHintValue < 9)
        {
            allIcons[currentHintValue].SetActive(true);
            descriptionText.text = descriptionTexts[currentHintValue];
        }
        else
        {
            // The next enable reruns OnEnable, restarting at hint 0.
            gameObject.SetActive(false);
        }
    }
}
