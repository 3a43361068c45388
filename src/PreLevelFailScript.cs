/*
 * Runs the save-me page shown before the fail page: each enable restarts a countdown, pops the UI
 * in and shows the key or shield label that fits the player's balance. When the countdown ends, it
 * closes itself, opens the level fail page or, in versus mode, the results page, switches to the
 * fail audio and may show ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PreLevelFailScript : MonoBehaviour {

	public Text countDownTimer;
	protected internal int totalTimeValue;
	public GameObject[] preLevelFailAllUI;
    public GameObject shieldText,getShieldText,keyText,getKeyText;
     public Button videoBtn;
    public Image preLevelFailTimerFillIcon;
	float runningTime;
	float totalFillTime=300;

	// Use this for initialization
	void OnEnable () {

		// Reset on every enable, so each visit counts down from 5 again.
		totalTimeValue=5;

		// Unity stops this coroutine when the object is disabled, so leaving the page early skips
		// the fail transition.
		StartCoroutine(RunCountDownTimer(1));

		for (int i = 0; i < preLevelFailAllUI.Length; i++) {
			
			preLevelFailAllUI[i].transform.localScale=Vector3.one;		

			iTween.ScaleFrom(preLevelFailAllUI[i],iTween.Hash("scale",Vector3.zero,"time",0.3f,"delay",0.05f*i,"easetype",iTween.EaseType.easeOutBack));

		}

        // All four labels are hidden first, then exactly one is shown: the key pair when
        // showKeyBtnInSaveMe is set, otherwise the shield pair, using the get variant when the
        // balance is 0 or less.
        shieldText.transform.localScale=Vector3.zero;
        getShieldText.transform.localScale=Vector3.zero;

        keyText.transform.localScale=Vector3.zero;
        getKeyText.transform.localScale=Vector3.zero;

        if(MyGameConstants.showKeyBtnInSaveMe)
        {
            if(GameDataHandler.Instance.GameData.TotalKeys<=0)
                getKeyText.transform.localScale = Vector3.one;
            else
                keyText.transform.localScale = Vector3.one;
        }
        else
        {
            if(GameDataHandler.Instance.GameData.TotalShields<=0)
                getShieldText.transform.localScale = Vector3.one;
            else
                shieldText.transform.localScale=Vector3.one;
        }


        // The video option is disabled once preLevelfailCount reaches 2.
        if(MyGameConstants.preLevelfailCount >= 2)
            videoBtn.interactable=false;
        else
            videoBtn.interactable=true;

	}

	/// <summary>
	/// Shows 5, 4, 3, 2, 1 and 0 one delay apart, then waits one more delay, so with a delay of 1
	/// the page closes 6 s after it is enabled.
	/// </summary>
	IEnumerator RunCountDownTimer(int delay){

		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		totalTimeValue-=1;
		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		totalTimeValue-=1;
		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		totalTimeValue-=1;
		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		totalTimeValue-=1;
		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		totalTimeValue-=1;
		countDownTimer.text= totalTimeValue + "";
		yield return new WaitForSeconds(delay);

		MyGameConstants.PreLevelFailPage.SetActive(false);

		if(!MyGameConstants.inVersusMode)
		UIManager.Instance.ShowLevelFailPage();
		else
			UIManager.Instance.ShowVersusModeResultsPage();

		AudioManager.Instance.preLevelFailAudioSource.Stop();
		AudioManager.Instance.failAudioSource.Play();

        if(AdmobHandler_CaltaVo.Instance)
        AdmobHandler_CaltaVo.Instance.ShowMiniBannerView();

        // GetInt gives 0 when the key is unset, so the interstitial needs a saved count above 5.
        if (PluginManager.Instance && PlayerPrefs.GetInt(MyGameConstants.LevelFailCount)>5)
            PluginManager.Instance.ShowLevelFailedInterstitialAd();
	}
	void RunTimer(){
		if (runningTime >= totalFillTime) {
			UIManager.Instance.AllPagesOff ();
			MyGameConstants.LevelFailPage.SetActive(true);
			GamePlayManagerScript.Instance.mainCamera.SetActive (false);
			if (UIManager.Instance.IsInvoking ("HintsButtonOff")) {
				UIManager.Instance.CancelInvoke ("HintsButtonOff");
			}
			AudioManager.Instance.failAudioSource.Play ();
		} else {
			runningTime += 1f;
			preLevelFailTimerFillIcon.fillAmount = (runningTime / totalFillTime);
		}
	}
}
