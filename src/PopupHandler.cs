/*
 * Opens a timed free-gift popup when the player enters a trigger and shows its countdown. The
 * First trigger opens the first free gift and the Second opens the character-unlock gift. Each
 * sets a saved flag so it opens only once, records the start time, schedules a local notification
 * and switches the game status to FreeGift, which lets Update redraw the remaining time every
 * frame.
 */
using UnityEngine;

public class PopupHandler : MonoBehaviour {

    public ColliderType colliderType;
    
    System.DateTime firstGiftstartTime,charGiftStartTime;
    System.TimeSpan currentTime; 
    float hours, minutes, seconds;

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag=="Player"){
		// Set on every player entry, even when no popup opens.
		MyGameConstants.freeGiftState=true;

			if(colliderType==ColliderType.First){
			if(!GameDataHandler.Instance.GameData.FirstFreeGift){
			Invoke("OpenFreeGiftPopup",0.75f);
			}
            else
                MyGameConstants.FirstFreeGiftPopup.SetActive(false);
            }
			else if(colliderType==ColliderType.Second){
				// Besides the unclaimed flag, this also needs the fourth character to be locked, at 0.
				if (!GameDataHandler.Instance.GameData.CharUnlockFreeGift && GameDataHandler.Instance.GameData.CharacterStatus[(int)GamePlayUnlockingCharIndex.CharFourth]==0)
				{
					Invoke("OpenCharFreeGiftPopup", 0.75f);
				}
                else
                {
                    MyGameConstants.CharUnlockFreeGiftPopup.SetActive(false);
                }
			}
		}
	}

	void OpenFreeGiftPopup(){
		// Saved first, so a later entry into the trigger finds the gift claimed and hides the
		// popup instead.
		GameDataHandler.Instance.GameData.FirstFreeGift=true;
        AudioManager.Instance.keyAudioSource.Play();
		MyGameConstants.GamePlayPage.SetActive(false);
		MyGameConstants.FirstFreeGiftPopup.SetActive(true);
        GamePlayManagerScript.Instance.gameStatus = GameStatus.FreeGift;
        FirstGiftTimerSchedule();
	}

	void OpenCharFreeGiftPopup(){
		GameDataHandler.Instance.GameData.CharUnlockFreeGift=true;
        AudioManager.Instance.keyAudioSource.Play();
        MyGameConstants.GamePlayPage.SetActive(false);
        MyGameConstants.CharUnlockFreeGiftPopup.SetActive(true);
        CharGiftTimerSchedule();
		GamePlayManagerScript.Instance.gameStatus = GameStatus.FreeGift;
	}

    void FirstGiftTimerSchedule()
    {
        firstGiftstartTime = System.DateTime.Now;
        // Stored with DateTime.ToString, whose format follows the current culture.
        GameDataHandler.Instance.GameData.FirstGiftCurrentTime = firstGiftstartTime.ToString();

        if (LocalNotificationHandler_CaltaVo.Instance)
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Super Surprise is Unlocked! Open to avail It!");
    }

    void CharGiftTimerSchedule()
    {
        charGiftStartTime = System.DateTime.Now;
        GameDataHandler.Instance.GameData.CharGiftCurrentTime = charGiftStartTime.ToString();

        if (LocalNotificationHandler_CaltaVo.Instance)
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(2, "Excited!! Its time to Unlock your Character!");
    }

    void Update()
    {
        if (GamePlayManagerScript.Instance.gameStatus == GameStatus.FreeGift)
        {
            if (colliderType == ColliderType.First)
            {
                // Counts down from 23:59:59 using the elapsed time's components, without zero
                // padding: after 1 h 20 m 5 s the text is 22:39:54.
                currentTime = System.DateTime.Now - firstGiftstartTime;
                hours = 23 - currentTime.Hours;
                minutes = 59 - currentTime.Minutes;
                seconds = 59 - currentTime.Seconds;
                UIManager.Instance.firstFreeGiftTimerText.text = hours + ":" + minutes + ":" + seconds;
            }
            else if (colliderType == ColliderType.Second)
            {
                currentTime = System.DateTime.Now - charGiftStartTime;
                // Counts down from 05:59:59 with a fixed leading 0 on the hours: after 2 h 10 m
                // the text is 03:49:59.
                hours = 5 - currentTime.Hours;
                minutes = 59 - currentTime.Minutes;
                seconds = 59 - currentTime.Seconds;
                UIManager.Instance.charUnlockFreeGiftTimerText.text = "0" + hours + ":" + minutes + ":" + seconds;
            }
        }
    }
}
