/*
 * Holds the game's audio sources, one per sound, plus an array of character voices, and exposes
 * them through a static Instance that gameplay scripts call Play and Stop on.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource menuAudioSource;
	public AudioSource gamePlayAudioSource;
	public AudioSource buttonAudioSource;
	public AudioSource jumpAudioSource;
	public AudioSource bombAudioSource;
	public AudioSource failAudioSource;

	public AudioSource cageAudioSource;
	public AudioSource woodenCageAudioSource;
	public AudioSource trapAudioSource;
	public AudioSource hammerAudioSource;
	public AudioSource batsAudioSource;
	public AudioSource fireBallAudioSource;
	public AudioSource playerFallAudioSource;
	public AudioSource keyAudioSource;
	public AudioSource celebrationAudioSource;
	public AudioSource preLevelFailAudioSource;
	public AudioSource flagAudioSource;
	public AudioSource respawnAudioSource;
	public AudioSource wrongMoveAudioSource;
	public AudioSource goldCollectingAudioSource;
	public AudioSource spinAudioSource;
	public AudioSource stickyGlueAudioSource;

	public AudioSource boomerangAudioSource;
	public AudioSource boomerangHitAudioSource;
	public AudioSource upperHookAudioSource;
	public AudioSource sawBladeAudioSource;
	public AudioSource stoneAudioSource;
	public AudioSource thunderAudioSource;
	public AudioSource fireWheelAudioSource;
	public AudioSource fireWorksAudioSource;
	public AudioSource cycloneAudioSource;
	public AudioSource rollingBallAudioSource;
	public AudioSource rocketAudioSource;
	public AudioSource woodenLogAudioSource;
	public AudioSource femaleShoutingAudioSource;
	public AudioSource specialAudioSource;
	public AudioSource treasureBoxAudioSource;
	public AudioSource goldAddingAudioSource;

	/// <summary>
	/// Indexed by position from other scripts; the cage unlock uses entries 6 and 11 to 19, so the
	/// array needs at least 20 sources.
	/// </summary>
	public AudioSource[] characterAudioSource;

	public static AudioManager Instance;
	
	void Awake()
	{
		// Set in Awake so it is ready before other scripts' Start; if more than one AudioManager
		// exists, the last to wake wins.
		Instance = this;
	}

	/// <summary>
	/// Stops only the menu and gameplay music; sound effects already playing run to their end.
	/// </summary>
	public void AllAudioStop()
	{
		menuAudioSource.Stop();
		gamePlayAudioSource.Stop();
	}
}
