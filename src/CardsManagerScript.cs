/*
 * Runs the reward-cards page, where each card's state in GameDataHandler.GameData.CardsStatus is 0
 * (locked), 1 (ready to claim, glowing) or 2 (claimed). OnEnable plays a staggered pop-in and
 * CheckCardStatus styles every card from its state. A card tap goes to UnlockedCardClick. For a
 * locked card it flies a panel out showing the card's requirement. For the other states it spins a
 * copy of the card to the centre and shows either the claim or the OK buttons. ClaimBtnClick pays
 * out RewardGold for the card recorded in currentCardNum, so it relies on UnlockedCardClick having
 * run first. CloseAnimSet or OkBtnclick then restores the grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardsManagerScript : MonoBehaviour
{
    public Image[] lockedImages;
    public Sprite[] allRewardIcons;
    public Image rewardIcon;
    public Image lockedrewardIcon;
    public Text rewardGoldtext;

    public Text totalGoldText;
    
    public Sprite lockedImage;
    public Sprite unlockedImage;

    public GameObject animImage;
    public GameObject lockedCardStatusImage;
    public GameObject backgroundImage;
    public Transform centerTransform;

    public GameObject stepsTextTitle;
    public GameObject CharTextTitle;
    public Text[] allCharNameTexts;
    public Text stepsCountText;
    public Text lockedRewardGoldText;

    public Image[] allCards;
    public Image[] allCardsBG;
    public GameObject[] allGlowImages;
    public GameObject particlesImage;
    public GameObject claimBtnSet;
    public GameObject okBtnSet;
    public Text animPageTotalGold;

    public GameObject collectingEffect;

    /// <summary>
    /// Local position every locked image is reset to in CheckCardStatus.
    /// </summary>
    Vector3 imagePos = new Vector3(0, 1, 0);

    /// <summary>
    /// Card last opened in UnlockedCardClick; ClaimBtnClick, CloseAnimSet and OkBtnclick all act on
    /// this index.
    /// </summary>
    private int currentCardNum;

    Color alphaDownColor = new Color(1, 1, 1, 0.65f);
    Color alphaFullColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// Gold paid per card, indexed by card number, so card 3 pays 750. It has 32 entries, so card
    /// numbers must be 0..31.
    /// </summary>
    private int[] RewardGold = new int[32] { 100, 250, 500, 750, 1000, 1250, 1500, 1750, 2000, 2250, 2500, 2750, 3000, 3250, 3500, 3750, 4000, 4250, 4500, 4750, 5000, 5250, 5500, 5750, 6000, 6250, 6500, 6750, 7000, 7250, 7500, 8000 };
    void OnEnable()
    {

        // The loop runs to allCardsBG.Length but also indexes lockedImages, so lockedImages must
        // be at least as long.
        for (int i = 0; i < allCardsBG.Length; i++)
        {
            allCardsBG[i].transform.localScale = Vector3.one;
            lockedImages[i].transform.localScale = Vector3.one;
            // ScaleFrom zero grows each card back to the scale of one set just above. The 0.05 s
            // per-index delay staggers the pop-in, so card 10 starts at 0.5 s.
            iTween.ScaleFrom(allCardsBG[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", .3, "delay", .05 * i, "easetype", iTween.EaseType.easeOutBack));
            iTween.ScaleFrom(lockedImages[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", .3, "delay", .05 * i, "easetype", iTween.EaseType.easeOutBack));
        }

        for (int j = 0; j < allGlowImages.Length; j++)
        {
            // Every glow is turned off first; CheckCardStatus then turns it back on only for cards
            // in state 1.
            allGlowImages[j].SetActive(false);
        }

        CheckCardStatus();

        collectingEffect.SetActive(false);
    }

    void CheckCardStatus()
    {
        totalGoldText.text = MyGameConstants.GetTotalGold().ToString();

        // Overlay pieces are hidden by scaling them to zero rather than deactivating them; the
        // click handlers show them by scaling them back to one.
        animImage.transform.localScale = Vector3.zero;
        lockedCardStatusImage.transform.localScale = Vector3.zero;
        backgroundImage.transform.localScale = Vector3.zero;

        particlesImage.transform.localScale = Vector3.zero;

        for (int i = 0; i < lockedImages.Length; i++)
        {
            lockedImages[i].transform.localPosition = imagePos;
        }

        // Each index is read from CardsStatus, allCardsBG, allGlowImages and allRewardIcons as
        // well, so all of them must cover lockedImages.Length. A status other than 0, 1 or 2
        // leaves that card's look unchanged.
        for (int i = 0; i < lockedImages.Length; i++)
        {

            //locked status
            if (GameDataHandler.Instance.GameData.CardsStatus[i] == 0)
            {
                lockedImages[i].sprite = lockedImage;
                allCardsBG[i].color = alphaDownColor;
                lockedImages[i].color = alphaDownColor;

            }

            //locking status
            else if (GameDataHandler.Instance.GameData.CardsStatus[i] == 1)
            {
                lockedImages[i].sprite = lockedImage;
                allCardsBG[i].color = alphaFullColor;
                lockedImages[i].color = alphaFullColor;
                allGlowImages[i].SetActive(true);
            }

            //Claimed status
            else if (GameDataHandler.Instance.GameData.CardsStatus[i] == 2)
            {
                lockedImages[i].sprite = allRewardIcons[i];
                allCardsBG[i].color = alphaFullColor;
                lockedImages[i].color = alphaFullColor;
            }

        }
    }


    /// <summary>
    /// Entry point for a card tap. Both button sets are hidden first, so only the branch taken
    /// shows its own buttons.
    /// </summary>
    public void UnlockedCardClick(int cardNum)
    {
        claimBtnSet.transform.localScale = Vector3.zero;
        okBtnSet.transform.localScale = Vector3.zero;

        animPageTotalGold.text = MyGameConstants.GetTotalGold().ToString();

        //locked status
        if (GameDataHandler.Instance.GameData.CardsStatus[cardNum] == 0)
        {
            CheckTitleText(cardNum);
            lockedCardStatusImage.transform.localScale = Vector3.one;
            // Parenting to the card and zeroing the local position puts the panel on top of the
            // card. Reparenting to centerTransform keeps that world position, so the MoveTo below
            // animates from the card to the centre.
            lockedCardStatusImage.transform.SetParent(lockedImages[cardNum].transform);
            lockedCardStatusImage.transform.localPosition = Vector3.zero;
            lockedCardStatusImage.transform.SetParent(centerTransform);
            iTween.MoveTo(lockedCardStatusImage, iTween.Hash("position", Vector3.zero, "time", .5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            iTween.ScaleTo(lockedCardStatusImage, iTween.Hash("x", 4, "y", 4, "z", 4, "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            AudioManager.Instance.keyAudioSource.Play();
            backgroundImage.transform.localScale = Vector3.one;
            particlesImage.transform.localScale = Vector3.zero;
            lockedrewardIcon.sprite = allRewardIcons[cardNum];

        }
        //locking status
        else if (GameDataHandler.Instance.GameData.CardsStatus[cardNum] == 1)
        {
            currentCardNum = cardNum;
            // Stops any iTween still running on the card, such as the OnEnable pop-in.
            iTween.Stop(lockedImages[cardNum].gameObject);
            animImage.transform.localScale = Vector3.one;
            animImage.transform.SetParent(lockedImages[cardNum].transform);
            animImage.transform.localPosition = Vector3.zero;
            animImage.transform.SetParent(centerTransform);
            backgroundImage.transform.localScale = Vector3.one;
            claimBtnSet.transform.localScale = Vector3.one;
            iTween.RotateTo(animImage, iTween.Hash("Y", 720, "time", .75f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(animImage, iTween.Hash("position", Vector3.zero, "time", .75f, "easetype", iTween.EaseType.linear, "islocal", true));
            // When the scale-up ends, iTween calls PlayRewardSound on this object, which plays the
            // sound and shows the particles.
            iTween.ScaleTo(animImage, iTween.Hash("x", 4, "y", 4, "z", 4, "time", .75f, "easetype", iTween.EaseType.linear, "oncomplete", "PlayRewardSound", "oncompletetarget", gameObject));

            rewardIcon.sprite = allRewardIcons[cardNum];
            rewardGoldtext.text = RewardGold[cardNum].ToString();
            // The card is marked claimed as soon as the reveal starts; the gold itself is added
            // only in ClaimBtnClick.
            GameDataHandler.Instance.GameData.CardsStatus[cardNum] = 2;


        }
        //Claimed status
        else if (GameDataHandler.Instance.GameData.CardsStatus[cardNum] == 2)
        {
            // An already claimed card plays the same reveal but shows the OK buttons instead of
            // the claim buttons, and its status is not changed.
            currentCardNum = cardNum;
            iTween.Stop(lockedImages[cardNum].gameObject);
            animImage.transform.localScale = Vector3.one;
            animImage.transform.SetParent(lockedImages[cardNum].transform);
            animImage.transform.localPosition = Vector3.zero;
            animImage.transform.SetParent(centerTransform);
            backgroundImage.transform.localScale = Vector3.one;
            okBtnSet.transform.localScale = Vector3.one;
            iTween.RotateTo(animImage, iTween.Hash("Y", 720, "time", .75f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(animImage, iTween.Hash("position", Vector3.zero, "time", .75f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(animImage, iTween.Hash("x", 4, "y", 4, "z", 4, "time", .75f, "easetype", iTween.EaseType.linear, "oncomplete", "PlayRewardSound", "oncompletetarget", gameObject));

            rewardIcon.sprite = allRewardIcons[cardNum];
            rewardGoldtext.text = RewardGold[cardNum].ToString();
        }



    }

    void OnParticlesWithDelay()
    {
        particlesImage.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Closes the locked-card panel opened by the state-0 branch of UnlockedCardClick.
    /// </summary>
    public void LockedCardStatus_OK_Btn_Click()
    {
        lockedCardStatusImage.transform.localScale = Vector3.zero;
        backgroundImage.transform.localScale = Vector3.zero;
        particlesImage.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Target of the iTween oncomplete callback set in UnlockedCardClick, found by name, so
    /// renaming it breaks the callback.
    /// </summary>
    void PlayRewardSound()
    {
        AudioManager.Instance.specialAudioSource.Play();
        OnParticlesWithDelay();
    }

    void PlayLockedCardSound()
    {
        AudioManager.Instance.keyAudioSource.Play();
    }

    public void BackBtnclick()
    {
        MyGameConstants.AchievementsPage.SetActive(false);
        MyGameConstants.MenuPage.SetActive(true);

        // The Unity object check skips analytics when no handler instance exists.
        if (AnalyticsHandler_CaltaVo.Instance)
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Cards_Page_Back_Button");
        }
    }

    public void ClaimBtnClick()
    {
        claimBtnSet.transform.localScale = Vector3.zero;
        collectingEffect.SetActive(true);
        // Pays the gold for currentCardNum. Card state was already set to 2 when the reveal began,
        // so the card cannot be claimed twice.
        MyGameConstants.AddGold(RewardGold[currentCardNum], true);
        UIManager.Instance.ShowGoldAddingEffect(animPageTotalGold, RewardGold[currentCardNum]);

        // Invoke finds these methods by name. The overlay closes after 0.75 s and the collecting
        // effect goes off at 1 s.
        Invoke("CloseAnimSet", .75f);
        Invoke("OffCollectingEffect", 1f);
        totalGoldText.text = MyGameConstants.GetTotalGold().ToString();

        if (AnalyticsHandler_CaltaVo.Instance)
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Cards_Page_Claim_Button");
        }

    }

    /// <summary>
    /// Restores the grid after a claim: it hides the reveal copy, swaps the card's face to its
    /// reward icon and drops its glow. OkBtnclick does the same steps immediately.
    /// </summary>
    void CloseAnimSet()
    {
        animImage.transform.localScale = Vector3.zero;
        lockedImages[currentCardNum].sprite = allRewardIcons[currentCardNum];
        backgroundImage.transform.localScale = Vector3.zero;
        particlesImage.transform.localScale = Vector3.zero;
        allGlowImages[currentCardNum].SetActive(false);
    }

    void OffCollectingEffect()
    {
        collectingEffect.SetActive(false);
    }

    public void OkBtnclick()
    {
        animImage.transform.localScale = Vector3.zero;
        lockedImages[currentCardNum].sprite = allRewardIcons[currentCardNum];
        backgroundImage.transform.localScale = Vector3.zero;
        particlesImage.transform.localScale = Vector3.zero;
        allGlowImages[currentCardNum].SetActive(false);
    }

    /// <summary>
    /// Picks which requirement text the locked-card panel shows: ten card numbers name a character,
    /// and every other card shows a step count.
    /// </summary>
    void CheckTitleText(int cardNum)
    {
        for (int i = 0; i < allCharNameTexts.Length; i++)
        {
            allCharNameTexts[i].transform.localScale = Vector3.zero;
        }

        if (cardNum == 2 || cardNum == 5 || cardNum == 10 || cardNum == 13 || cardNum == 16 || cardNum == 20 || cardNum == 23 || cardNum == 26 || cardNum == 27 || cardNum == 28)
        {
            CharTextTitle.SetActive(true);
            stepsTextTitle.SetActive(false);
            CheckCharName(cardNum);

        }
        else
        {
            CheckStepsValue(cardNum);
            CharTextTitle.SetActive(false);
            stepsTextTitle.SetActive(true);
        }
    }

    /// <summary>
    /// The ten character cards map in ascending order to allCharNameTexts 0..9; for example card 13
    /// shows entry 3.
    /// </summary>
    void CheckCharName(int cardNum)
    {
        if(cardNum==2)
        allCharNameTexts[0].transform.localScale = Vector3.one;
        else if (cardNum == 5)
            allCharNameTexts[1].transform.localScale = Vector3.one;
        else if (cardNum == 10)
            allCharNameTexts[2].transform.localScale = Vector3.one;
        else if (cardNum == 13)
            allCharNameTexts[3].transform.localScale = Vector3.one;
        else if (cardNum == 16)
            allCharNameTexts[4].transform.localScale = Vector3.one;
        else if (cardNum == 20)
            allCharNameTexts[5].transform.localScale = Vector3.one;
        else if (cardNum == 23)
            allCharNameTexts[6].transform.localScale = Vector3.one;
        else if (cardNum == 26)
            allCharNameTexts[7].transform.localScale = Vector3.one;
        else if (cardNum == 27)
            allCharNameTexts[8].transform.localScale = Vector3.one;
        else if (cardNum == 28)
            allCharNameTexts[9].transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Shows the step count and the gold for one of the 22 non-character cards. Together with the
    /// ten character cards this covers all 32 card numbers, and any other number leaves both texts
    /// as they were.
    /// </summary>
    void CheckStepsValue(int cardNum)
    {
        if (cardNum == 0)
        {
            stepsCountText.text = "10";
            lockedRewardGoldText.text = RewardGold[0].ToString();

        }
        else if (cardNum == 1)
        {
            stepsCountText.text = "20";
            lockedRewardGoldText.text = RewardGold[1].ToString();

        }
        else if (cardNum == 3)
        {
            stepsCountText.text = "30";
            lockedRewardGoldText.text = RewardGold[3].ToString();

        }
        else if (cardNum == 4)
        {
            stepsCountText.text = "40";
            lockedRewardGoldText.text = RewardGold[4].ToString();

        }
        else if (cardNum == 6)
        {
            stepsCountText.text = "50";
            lockedRewardGoldText.text = RewardGold[6].ToString();

        }
        else if (cardNum == 7)
        {
            stepsCountText.text = "60";
            lockedRewardGoldText.text = RewardGold[7].ToString();

        }
        else if (cardNum == 8)
        {
            stepsCountText.text = "70";
            lockedRewardGoldText.text = RewardGold[8].ToString();

        }
        else if (cardNum == 9)
        {
            stepsCountText.text = "80";
            lockedRewardGoldText.text = RewardGold[9].ToString();

        }
        else if (cardNum == 11)
        {
            stepsCountText.text = "90";
            lockedRewardGoldText.text = RewardGold[11].ToString();

        }
        else if (cardNum == 12)
        {
            stepsCountText.text = "100";
            lockedRewardGoldText.text = RewardGold[12].ToString();

        }
        else if (cardNum == 14)
        {
            stepsCountText.text = "120";
            lockedRewardGoldText.text = RewardGold[14].ToString();

        }
        else if (cardNum == 15)
        {
            stepsCountText.text = "130";
            lockedRewardGoldText.text = RewardGold[15].ToString();

        }
        else if (cardNum == 17)
        {
            stepsCountText.text = "140";
            lockedRewardGoldText.text = RewardGold[17].ToString();

        }
        else if (cardNum == 18)
        {
            stepsCountText.text = "150";
            lockedRewardGoldText.text = RewardGold[18].ToString();

        }
        else if (cardNum == 19)
        {
            stepsCountText.text = "160";
            lockedRewardGoldText.text = RewardGold[19].ToString();

        }
        else if (cardNum == 21)
        {
            stepsCountText.text = "180";
            lockedRewardGoldText.text = RewardGold[21].ToString();

        }
        else if (cardNum == 22)
        {
            stepsCountText.text = "190";
            lockedRewardGoldText.text = RewardGold[22].ToString();

        }
        else if (cardNum == 24)
        {
            stepsCountText.text = "200";
            lockedRewardGoldText.text = RewardGold[24].ToString();

        }
        else if (cardNum == 25)
        {
            stepsCountText.text = "210";
            lockedRewardGoldText.text = RewardGold[25].ToString();

        }
        else if (cardNum == 29)
        {
            stepsCountText.text = "220";
            lockedRewardGoldText.text = RewardGold[29].ToString();

        }
        else if (cardNum == 30)
        {
            stepsCountText.text = "240";
            lockedRewardGoldText.text = RewardGold[30].ToString();

        }
        else if (cardNum == 31)
        {
            stepsCountText.text = "250";
            lockedRewardGoldText.text = RewardGold[31].ToString();

        }
    }

}
