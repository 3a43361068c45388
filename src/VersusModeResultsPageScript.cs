/*
 * Sets up the versus-mode result screen each time its object is enabled. It hides the celebration
 * visuals and every button glow, then shows either the Twitter or the Instagram share button at
 * random and lights one glow image. A win shows the won title, twice the bet as gold and the
 * celebration strip; a loss shows the lost title, "00" gold and one random header text popping in.
 * Finally it writes both players' step counts. Everything is read from MyGameConstants at enable
 * time, so those values must be set before the panel is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusModeResultsPageScript : MonoBehaviour
{
    #region member Variables

    public GameObject CongratulationStrip;
    public GameObject glowEffect;
    public GameObject[] allHeaderTexts;
    public Text titleWonText;
    public Text titleLostText;
    public Text playerStepsText, opponentStepsText;
    public Text playerEarnedGoldText;

    public GameObject[] allButtonGlowImages;
    public GameObject twittershareBtn, instaShareBtn;

    int tempHeaderTextValue;
    int shareButtonValue;
    int buttonGlowImageValue;

    #endregion member Variables

    #region Main Functions
    private void OnEnable()
    {
        CongratulationStrip.SetActive(false);
        glowEffect.SetActive(false);

        for (int i = 0; i < allButtonGlowImages.Length; i++)
        {
            allButtonGlowImages[i].SetActive(false);
        }

        // Random.Range with ints excludes the upper bound, so this picks any valid glow index. The
        // branches below then move index 3 to 2 when Twitter shows, and index 2 to 3 when
        // Instagram shows; for example, with four images, Twitter shown and a roll of 3, image 2
        // lights instead.
        buttonGlowImageValue = Random.Range(0, allButtonGlowImages.Length);

        shareButtonValue = Random.Range(0, 2);

        if (shareButtonValue == 0)
        {
            twittershareBtn.SetActive(true);
            instaShareBtn.SetActive(false);

            if (buttonGlowImageValue == 3)
            {
                buttonGlowImageValue = 2;
            }
        }
        else if (shareButtonValue == 1)
        {
            twittershareBtn.SetActive(false);
            instaShareBtn.SetActive(true);

            if (buttonGlowImageValue == 2)
            {
                buttonGlowImageValue = 3;
            }
        }

        allButtonGlowImages[buttonGlowImageValue].SetActive(true);

   
        // Every header is shrunk to zero and its running tween stopped, so an animation left over
        // from an earlier enable cannot keep scaling or leave a second header visible.
        for (int i = 0; i < allHeaderTexts.Length; i++)
        {
            allHeaderTexts[i].transform.localScale = Vector3.zero;
            iTween.Stop(allHeaderTexts[i]);
        }

        if (MyGameConstants.playerWon)
        {
            // A win pays double the bet; for example, a bet of 50 shows "100".
            playerEarnedGoldText.text = (MyGameConstants.versusModeBetAmount * 2).ToString();

            titleWonText.transform.localScale = Vector3.one;
            titleLostText.transform.localScale = Vector3.zero;
            ShowCelebrationEffect();
        }
        else
        {
            playerEarnedGoldText.text = "00";
            titleWonText.transform.localScale = Vector3.zero;
            titleLostText.transform.localScale = Vector3.one;
            ShowHeaderTextEffect();
        }

        UpdatePlayersSteps();

    }
    #endregion Main Functions

    #region Celebration Effect

    // Celebration Effect
    void ShowCelebrationEffect()
    {
        CongratulationStrip.SetActive(true);
        CongratulationStrip.transform.localScale = Vector3.one;
        // ScaleFrom starts at five times the size and eases back to the scale set just above, so
        // that reset to one must come first or the strip ends at its old scale.
        iTween.ScaleFrom(CongratulationStrip, iTween.Hash("x", 5, "y", 5, "z", 5, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

        glowEffect.SetActive(true);
    }

    void ShowHeaderTextEffect()
    {
        // Only the loss path reaches here; one header out of all of them is chosen and popped in
        // from five times its size.
        tempHeaderTextValue = Random.Range(0, allHeaderTexts.Length);

        allHeaderTexts[tempHeaderTextValue].transform.localScale = Vector3.one;
        iTween.ScaleFrom(allHeaderTexts[tempHeaderTextValue], iTween.Hash("x", 5, "y", 5, "z", 5, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void UpdatePlayersSteps()
    {
        // Counts below 10 get a leading zero so both labels show at least two digits; for example,
        // 7 becomes "07" and 12 stays "12".
        if(MyGameConstants.versusModePlayerSteps < 10)
        {
            playerStepsText.text = "0" + MyGameConstants.versusModePlayerSteps;
        } else
        {
            playerStepsText.text = MyGameConstants.versusModePlayerSteps.ToString();
        }

        if (MyGameConstants.versusModeOpponentSteps < 10)
        {
            opponentStepsText.text = "0" + MyGameConstants.versusModeOpponentSteps;
        }
        else
        {
            opponentStepsText.text = MyGameConstants.versusModeOpponentSteps.ToString();
        }
    }

    #endregion Celebration Effect
}
