/*
 * Plays a coin-collect burst each time the object is enabled. Every gold icon is reset to
 * resetPosition at scale one, then flies in from targetPosition and pops up before shrinking away,
 * with each coin delayed a little more than the one before. Each coin's arrival calls
 * PlayCoinAudio, which replays the shared gold sound a little higher in pitch each time.
 */
using UnityEngine;

public class CoinAddingAnimationScript : MonoBehaviour
{

    public GameObject[] goldIcons;
    public Vector3 resetPosition;
    public Vector3 targetPosition;
    Vector3 scaleToValue = new Vector3(1.15f, 1.15f, 1.15f);

    void OnEnable()
    {
        for (int i = 0; i < goldIcons.Length; i++)
        {
            goldIcons[i].transform.localScale = Vector3.one;
            goldIcons[i].transform.localPosition = resetPosition;
        }
        // The pitch is reset here so that each burst starts its rising pitch from 1 again.
        AudioManager.Instance.goldAddingAudioSource.pitch = 1f;

        for (int i = 0; i < goldIcons.Length; i++)
        {
            // MoveFrom animates from targetPosition back to resetPosition. A delay of i × 0.12 s
            // means coin 4 leaves at 0.48 s.
            iTween.MoveFrom(goldIcons[i], iTween.Hash("position", targetPosition, "time", .25f, "delay", i*.12f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "PlayCoinAudio", "oncompletetarget", gameObject));
            iTween.ScaleTo(goldIcons[i], iTween.Hash("scale", scaleToValue, "time", .1f, "delay", i * .175f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(goldIcons[i], iTween.Hash("scale", Vector3.zero, "time", .1f, "delay", i * .225f, "easetype", iTween.EaseType.linear));

        }
    }

    void PlayCoinAudio()
    {
        AudioManager.Instance.goldAddingAudioSource.Stop();
        // Pitch rises by 0.01 per arrival, so with five coins the last one plays at 1.05.
        AudioManager.Instance.goldAddingAudioSource.pitch += .01f;
        AudioManager.Instance.goldAddingAudioSource.Play();

    }
}
