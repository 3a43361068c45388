/*
 * Sets up the main menu each time it is enabled. It shows the total gold and language code, pops
 * in the UI, and picks a share button with a matching glow. Taps on the page's own button stay
 * blocked until the intro finishes. It also counts qualifying menu showings, opens the
 * subscription popup every third time, and then clears the one-shot menu flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPageAnimationScript : MonoBehaviour 
{
	public GameObject[] allUI;
	public Text menuTotalGold;
	public GameObject nativeShareBtn;
	public Text menuLanguageCodeText;
    public Text subscriptionWeeklyCost;
    public Text subscriptionMonthlyCost;
    public Text subscriptionYearlyCost;

    /// <summary>
    /// Indexed by LanguageHandler.currentLanguageIndex, so the order must match that language list.
    /// </summary>
    private string[] languageCodes = {"EN","ES","PT","IT","DE","FR","NL","RU","KO","JA","ZH","MS","VI","AR","HI","TA","TE"};

	public GameObject[] allGlowImages;
	public GameObject facebookShareBtn;
	public GameObject instaShareBtn;

	protected internal int showSubscriptionValue;
	private int shareButtonValue;
	private int buttonGlowImageValue;
	
	void OnEnable () 
	{
		// Taps come back when CanPlayerTapNow runs after 1.85 seconds, and the share button's
		// animator starts at 2 seconds.
		gameObject.GetComponent<Button>().enabled = false;

		nativeShareBtn.GetComponent<Animator>().enabled = false;
		menuTotalGold.text = MyGameConstants.GetTotalGold().ToString();

		for(int i = 0; i < allUI.Length; i++)
		{
            allUI[i].transform.localScale = Vector3.one;

            if (i == 0)
			{
				iTween.ScaleFrom(allUI[i], iTween.Hash("scale", Vector3.zero, "time", 0.75, "easetype", iTween.EaseType.easeOutBounce));
			} 
			else if(i == 1 || i == 2)
			{
				iTween.ScaleFrom(allUI[i], iTween.Hash("Scale", Vector3.zero, "time", 0.25, "delay", 0.05, "easetype", iTween.EaseType.linear));
			}
			else
			{
				iTween.ScaleFrom(allUI[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", i*0.05, "easetype", iTween.EaseType.easeOutBack));
			}
		}

		menuLanguageCodeText.text = languageCodes[LanguageHandler.currentLanguageIndex];
		
		for(int i = 0; i < allGlowImages.Length; i++)
		{
			allGlowImages[i].SetActive(false);
		}
		buttonGlowImageValue = UnityEngine.Random.Range(0,allGlowImages.Length);
		shareButtonValue = UnityEngine.Random.Range(0, 2);
		if(shareButtonValue == 0)
		{
			facebookShareBtn.SetActive(true);
			instaShareBtn.SetActive(false);

			// With Facebook showing, a roll of 3 becomes 0; with Instagram showing, a roll of 0
			// becomes 3.
			if(buttonGlowImageValue == 3)
			{
				buttonGlowImageValue = 0;
			}
		}
		else if(shareButtonValue == 1)
		{
			facebookShareBtn.SetActive(false);
			instaShareBtn.SetActive(true);

			if(buttonGlowImageValue == 0)
			{
				buttonGlowImageValue = 3;
			}
		}
		allGlowImages[buttonGlowImageValue].SetActive(true);
		
		Invoke("CanPlayerTapNow", 1.85f);
		Invoke("OnShareButtonAnimation", 2.00f);

        if (!GameDataHandler.Instance.GameData.IsSubscription50Purchased && !MyGameConstants.showingMenuIAP && MyGameConstants.canShowSubscription && UIManager.Instance)
        {
            // Only showings that pass all four conditions are counted. The third, sixth and later
            // multiples of three schedule the popup 2.5 seconds later.
            showSubscriptionValue++;

            if (showSubscriptionValue % 3 == 0)
            {
                UIManager.Instance.Invoke("ShowSubscriptionPopup", 2.5f);

                if (AnalyticsHandler_CaltaVo.Instance)
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Showing_SubscriptionPopup_Menu");
                }
            }
        }
        MyGameConstants.showingMenuIAP = false;
		MyGameConstants.canShowSubscription = false;
		
		BridgeManager_Caltavo.Instance.Give_Offline_SubscriptionBenifit ();
	}
	
	private void OnShareButtonAnimation ()
	{
		nativeShareBtn.GetComponent<Animator>().enabled = true;
	}
	
	private void CanPlayerTapNow ()
	{
		gameObject.GetComponent<Button>().enabled = true;
	}
}
