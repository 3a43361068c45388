/*
 * Runs a once-a-day prize wheel page. A spin starts a frame-by-frame slowdown, the wheel's resting
 * angle picks one of eight 45-degree prizes, and a claim button grants that prize. The last claim
 * time and a spin-available flag are kept in PlayerPrefs. OnEnable and Update read them to choose
 * between an active spin button and a countdown with a video-ad option. Winning the extra-spin
 * prize returns the page to its ready state instead of closing it and starting the wait.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SpinWheelControllerScript : MonoBehaviour
{
	public GameObject spinWheel;

	public GameObject pointer;

	public GameObject centerImage;

	/// <summary>
	/// Degrees per second for the current spin; it is set in SpinClick and lowered by one each
	/// frame in Update, so the slowdown depends on frame rate.
	/// </summary>
	private float speed;

	public Button spinBtn;

	public Button getFreeSpinBtn;

	public Button backBtnObj;

	public Text spinBtnText;

	public Text spinBtnTimerText;

	public Image spinBtnTimerImage;

	/// <summary>
	/// Panel elements faded in on enable and out when a prize is shown, together with the wheel,
	/// pointer and center image.
	/// </summary>
	public GameObject[] allObjs;

	public GameObject keyAnim;

	public GameObject shieldAnim;

	public GameObject hintAnim;

	public GameObject smallGoldAnim;

	public GameObject mediumGoldAnim;

	public GameObject megaGoldAnim;

	public GameObject betterLuckNextTimeAnim;

	public GameObject plusOneSpinAnim;

	/// <summary>
	/// Time since the saved SpinTime, recomputed in OnEnable and in every Update while the
	/// countdown shows.
	/// </summary>
	private TimeSpan differenceTime;

	private Button btn;

	private Button backBtn;

	public GameObject effectImage;

	public GameObject rewardClaimBtn;

	public static SpinWheelControllerScript Instance;

	private int hours;

	private int minutes;

	private int seconds;

	/// <summary>
	/// Start rotation applied on enable and after a free spin; Unity reports -67 back as 293
	/// degrees, which falls in the key band of CheckReward.
	/// </summary>
	private Vector3 spinWheelRot = new Vector3(0f, 0f, -67f);

	/// <summary>
	/// Guards CheckReward, which Update keeps calling every frame after the wheel stops, so the
	/// result is shown once per spin.
	/// </summary>
	private bool gotReward;

	/// <summary>
	/// Set by SpinClick and not cleared in this class; once speed reaches zero it keeps Update on
	/// the CheckReward path.
	/// </summary>
	private bool startSpin;

	/// <summary>
	/// Set by RewardClaimClick for the extra-spin band; it chooses which page exit runs.
	/// </summary>
	private bool gotPlusOneSpin;

	private void Awake()
	{
		// Awake overwrites the static reference, so the most recently awakened controller is the
		// one exposed.
		Instance = this;
	}

	private void OnEnable()
	{
		effectImage.SetActive(false);
		if (!spinBtn.IsActive())
		{
			spinBtn.gameObject.SetActive(true);
		}
		btn = spinBtn.GetComponent<Button>();
		if (!backBtnObj.IsActive())
		{
			backBtnObj.gameObject.SetActive(true);
		}
		backBtn = backBtnObj.GetComponent<Button>();
		backBtn.enabled = true;
		// No saved SpinTime means no prize has been claimed yet, so the spin is offered.
		if (PlayerPrefs.HasKey("SpinTime"))
		{
			differenceTime = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("SpinTime"));
			// A full day since the last claim re-enables the spin; otherwise the spin is locked
			// and the timer and free-spin ad button are shown.
			if (differenceTime.Hours >= 24 || differenceTime.Days >= 1)
			{
				EnableSpinButton();
			}
			else
			{
				btn.enabled = false;
				getFreeSpinBtn.gameObject.SetActive(true);
				spinBtnText.gameObject.SetActive(false);
				spinBtnTimerText.gameObject.SetActive(true);
				spinBtnTimerImage.gameObject.SetActive(true);
			}
			// The SpinButton flag overrides the timer: "true" (written by FreeSpinSuccess) keeps
			// the spin open within the day, while "false" (written by OffSpinPage) turns on the
			// countdown in Update.
			if (PlayerPrefs.GetString("SpinButton") == "false")
			{
				MyGameConstants.showCountDown = true;
			}
			else
			{
				EnableSpinButton();
				MyGameConstants.showCountDown = false;
			}
		}
		else
		{
			EnableSpinButton();
		}
		OffAllAnim();
		for (int i = 0; i < allObjs.Length; i++)
		{
			AlphaScript.AlphFade(allObjs[i], 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		}
		AlphaScript.AlphFade(spinWheel, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(pointer, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(centerImage, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		spinWheel.transform.localEulerAngles = spinWheelRot;
		rewardClaimBtn.SetActive(false);
	}

	private void EnableSpinButton()
	{
		btn.enabled = true;
		spinBtnText.gameObject.SetActive(true);
		spinBtnTimerText.gameObject.SetActive(false);
		getFreeSpinBtn.gameObject.SetActive(false);
		spinBtnTimerImage.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (startSpin)
		{
			if (speed > 0f)
			{
				// Post-decrement rotates by the current speed and then lowers it by one, so a
				// start of 400 stops after about 400 frames.
				spinWheel.transform.Rotate(Vector3.back, speed-- * Time.deltaTime);
				// Over roughly the last 200 frames the pitch falls by 0.005 each, taking it from 1
				// to about 0 as the wheel stops.
				if (speed < 200f)
				{
					AudioManager.Instance.spinAudioSource.pitch -= 0.005f;
				}
			}
			else
			{
				// Reached every frame once the wheel has stopped; gotReward keeps the result from
				// repeating.
				CheckReward();
			}
		}
		if (!MyGameConstants.showCountDown)
		{
			return;
		}
		// The display counts down from 23:59:59; for example, 1h 20m 5s elapsed shows 22:39:54,
		// without zero padding.
		differenceTime = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("SpinTime"));
		if (differenceTime.Hours < 24 && differenceTime.Days < 1)
		{
			hours = 23 - differenceTime.Hours;
			minutes = 59 - differenceTime.Minutes;
			seconds = 59 - differenceTime.Seconds;
			spinBtnTimerText.text = hours + ":" + minutes + ":" + seconds;
		}
		else if (!btn.enabled)
		{
			// Once a day has passed, the locked button is reopened; the btn.enabled check stops
			// this from repeating every frame.
			spinBtnText.gameObject.SetActive(true);
			spinBtnTimerText.gameObject.SetActive(false);
			EnableSpinButton();
		}
	}

	private void CheckReward()
	{
		if (gotReward)
		{
			return;
		}
		// Bands are 45 degrees wide starting at 22, and angles of 337 and above or below 22 fall
		// to the final small-gold case. For example, a resting angle of 100 lands in 67–112, the
		// extra-spin prize. RewardClaimClick repeats the same bands, so both must change together.
		if (spinWheel.transform.localEulerAngles.z >= 22f && spinWheel.transform.localEulerAngles.z < 67f)
		{
			shieldAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 67f && spinWheel.transform.localEulerAngles.z < 112f)
		{
			plusOneSpinAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 112f && spinWheel.transform.localEulerAngles.z < 157f)
		{
			mediumGoldAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 157f && spinWheel.transform.localEulerAngles.z < 202f)
		{
			hintAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 202f && spinWheel.transform.localEulerAngles.z < 247f)
		{
			betterLuckNextTimeAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 247f && spinWheel.transform.localEulerAngles.z < 292f)
		{
			megaGoldAnim.SetActive(true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 292f && spinWheel.transform.localEulerAngles.z < 337f)
		{
			keyAnim.SetActive(true);
		}
		else
		{
			smallGoldAnim.SetActive(true);
		}
		// The effect image appears half a second after the prize animation.
		Invoke("ShowEffectImage", 0.5f);
		for (int i = 0; i < allObjs.Length; i++)
		{
			AlphaScript.AlphFade(allObjs[i], 0f, 0.2f, 0f, iTween.EaseType.linear, true);
		}
		AlphaScript.AlphFade(spinWheel, 0f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(pointer, 0f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(centerImage, 0f, 0.2f, 0f, iTween.EaseType.linear, true);
		// Only the claim button stays usable; spin and back are hidden until the reward is
		// claimed.
		rewardClaimBtn.SetActive(true);
		spinBtn.gameObject.SetActive(false);
		backBtnObj.gameObject.SetActive(false);
		AudioManager.Instance.spinAudioSource.Stop();
		gotReward = true;
	}

	private void ShowEffectImage()
	{
		effectImage.SetActive(true);
	}

	/// <summary>
	/// Runs one second after claiming the extra spin: it restores the ready state through
	/// FreeSpinSuccess and brings back the spin and back buttons.
	/// </summary>
	private void OffPlusOneSpinAnim()
	{
		rewardClaimBtn.SetActive(false);
		plusOneSpinAnim.SetActive(false);
		FreeSpinSuccess();
		spinBtn.gameObject.SetActive(true);
		backBtnObj.gameObject.SetActive(true);
		backBtn.enabled = true;
	}

	/// <summary>
	/// Ends a normal claim: the current time becomes the new SpinTime and the flag is set to
	/// "false", so the page reopens locked with the countdown running.
	/// </summary>
	private void OffSpinPage()
	{
		backBtn.enabled = true;
		spinBtnTimerImage.gameObject.SetActive(true);
		getFreeSpinBtn.gameObject.SetActive(true);
		PlayerPrefs.SetString("SpinTime", DateTime.Now.ToString());
		PlayerPrefs.SetString("SpinButton", "false");
		MyGameConstants.showCountDown = true;
		MyGameConstants.SpinWheelPage.SetActive(false);
		MyGameConstants.MenuPage.SetActive(true);
	}

	public void SpinClick()
	{
		// This is the integer overload, so the start speed is 350 to 449.
		speed = Random.Range(350, 450);
		startSpin = true;
		// Spin and back are disabled so a second click cannot restart the wheel mid-turn or leave
		// the page.
		btn.enabled = false;
		backBtn.enabled = false;
		gotReward = false;
		gotPlusOneSpin = false;
		// Pitch is reset because Update lowered it during the previous slowdown.
		AudioManager.Instance.spinAudioSource.pitch = 1f;
		AudioManager.Instance.spinAudioSource.Play();
		if (AnalyticsHandler_CaltaVo.Instance)
		{
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("SpinWheelPage_Spin_Button");
		}
	}

	public void BackClick()
	{
		MyGameConstants.SpinWheelPage.SetActive(false);
		MyGameConstants.MenuPage.SetActive(true);
		if (AnalyticsHandler_CaltaVo.Instance)
		{
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("SpinWheelPage_Back_Button");
		}
	}

	public void GetFreeSpinClick()
	{
		if (PluginManager.Instance)
		{
			// This only requests a rewarded video; this method does not call FreeSpinSuccess,
			// which is the public method that reopens the spin.
			PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.SpinVideoReward);
		}
		if (AnalyticsHandler_CaltaVo.Instance)
		{
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("SpinWheelPage_GetFreeSpin_Button");
		}
	}

	/// <summary>
	/// Opens a spin regardless of the timer and saves "true" so OnEnable keeps it open; it also
	/// resets the animations and wheel angle and fades the panel back in.
	/// </summary>
	public void FreeSpinSuccess()
	{
		MyGameConstants.showCountDown = false;
		spinBtnText.gameObject.SetActive(true);
		spinBtnTimerText.gameObject.SetActive(false);
		EnableSpinButton();
		PlayerPrefs.SetString("SpinButton", "true");
		OffAllAnim();
		for (int i = 0; i < allObjs.Length; i++)
		{
			AlphaScript.AlphFade(allObjs[i], 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		}
		AlphaScript.AlphFade(spinWheel, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(pointer, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(centerImage, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
		spinWheel.transform.localEulerAngles = spinWheelRot;
		effectImage.SetActive(false);
	}

	public void RewardClaimClick()
	{
		rewardClaimBtn.SetActive(false);
		// Grants the prize for the band the wheel rests in, matching the animation CheckReward
		// chose, since nothing rotates the wheel between the two.
		if (spinWheel.transform.localEulerAngles.z >= 22f && spinWheel.transform.localEulerAngles.z < 67f)
		{
			MyGameConstants.AddShield(1, true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 67f && spinWheel.transform.localEulerAngles.z < 112f)
		{
			gotPlusOneSpin = true;
		}
		else if (spinWheel.transform.localEulerAngles.z >= 112f && spinWheel.transform.localEulerAngles.z < 157f)
		{
			MyGameConstants.AddGold(150, true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 157f && spinWheel.transform.localEulerAngles.z < 202f)
		{
			MyGameConstants.AddHint(1, true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 202f && spinWheel.transform.localEulerAngles.z < 247f)
		{
			UIManager.Instance.ShowCustomToastMessage("Better Luck Next Time");
		}
		else if (spinWheel.transform.localEulerAngles.z >= 247f && spinWheel.transform.localEulerAngles.z < 292f)
		{
			MyGameConstants.AddGold(250, true);
		}
		else if (spinWheel.transform.localEulerAngles.z >= 292f && spinWheel.transform.localEulerAngles.z < 337f)
		{
			MyGameConstants.AddKeys(1, true);
		}
		else
		{
			MyGameConstants.AddGold(100, true);
		}
		// The exit waits one second: the extra-spin prize returns to the ready state, and any
		// other prize closes the page and starts the day-long wait.
		if (!gotPlusOneSpin)
		{
			Invoke("OffSpinPage", 1f);
		}
		else
		{
			Invoke("OffPlusOneSpinAnim", 1f);
		}
		if (AnalyticsHandler_CaltaVo.Instance)
		{
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("SpinWheelPage_Reward_Claim_Button");
		}
	}

	private void OffAllAnim()
	{
		keyAnim.SetActive(false);
		shieldAnim.SetActive(false);
		hintAnim.SetActive(false);
		betterLuckNextTimeAnim.SetActive(false);
		plusOneSpinAnim.SetActive(false);
		smallGoldAnim.SetActive(false);
		mediumGoldAnim.SetActive(false);
		megaGoldAnim.SetActive(false);
	}
}
