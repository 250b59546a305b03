/*
 * Plays the background music and one-shot sound effects. The persistent singleton's own
 * AudioSource carries the music: Start begins a clip chosen from the game state, and Update starts
 * PlayNextBGM whenever that source stops. PlayNextBGM pauses, fades the volume out, picks the clip
 * for the current state and restores the volume, while playbool blocks a second switch until it is
 * done. Play creates a separate SoundSource object for each effect, unless effects are switched
 * off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	public AudioClip[] gameBGM;
	public AudioClip titleBGM;
	public AudioClip pausedBGM;
	public AudioClip simpleBtnEffect;
	public AudioClip generalBtnEffect;
	public AudioClip specialBtnEffect;
	public AudioClip cancelBtnEffect;
	public AudioClip makeBookBtnEffect;
	public AudioClip incLineEffect;
	public AudioClip notifyEffect;
	public AudioClip errorEffect;
	public AudioClip powerupEffect;
	public AudioClip magicEffect;
	public AudioClip gameoverEffect;
	public AudioClip victoryEffect;
	public AudioClip faxEffect;
	public AudioClip checkoutEffect;
	public AudioClip bookmadeEffect;
	public AudioClip rewardAchieveEffect;
	public AudioClip deliveryEndEffect;

	public AudioClip saveEffect;
	public AudioClip flipRightPage;
	public AudioClip flipLeftPage;


	/// <summary>
	/// Static, so the music setting outlives this instance; SoundTurnOnOff sets it together with
	/// curEffectOn, while SoundToggle only flips mute.
	/// </summary>
	public static bool curSoundOn = true;
	public bool curEffectOn;

	public float globalBasicVol = 0.8f;
	public float effectSoundVol = 1.0f;

	public float termBetweenMusic = 0.2f;
	public float fadeOutTime = 0.5f;
	private bool playbool = false;
	private bool go = false;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null && instance.gameObject != gameObject)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}


	public static SoundManager Instance()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject("SoundManager");
			obj.AddComponent<SoundManager>();
		}

		return instance;
	}

	void Start()
	{
		GetComponent<AudioSource>().volume = globalBasicVol;
		GetComponent<AudioSource>().clip = GetAudio();
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
		curEffectOn = true;			
	}

	/// <summary>
	/// During Playing a random gameBGM clip is chosen on each call, so the track changes whenever
	/// one ends; GameOver and GameClear return their effect clips as music.
	/// </summary>
	public AudioClip GetAudio()
	{
		switch (GameManager.Instance().State)
		{
			case GameState.MainMenu:
				return titleBGM;
			case GameState.Playing:
				return gameBGM[Random.Range(0, gameBGM.Length)];
			case GameState.GameOver:
				return gameoverEffect;
			case GameState.GameClear:
				return victoryEffect;
			case GameState.Paused:
				return pausedBGM;

			default:
				return titleBGM;
		}
	}


	public void SoundToggle()
	{
		if (GetComponent<AudioSource>().mute)
		{
			GetComponent<AudioSource>().mute = false;
		}
		else
		{
			GetComponent<AudioSource>().mute = true;
		}
		Debug.Log("Sound toggle called");
	}

	public void SoundTurnOnOff(bool on)
	{
		GetComponent<AudioSource>().mute = !on;
		curSoundOn = on;
		curEffectOn = on;
	}

	public void EffectTurnOnOff(bool on)
	{
		curEffectOn = on;
	}



	public IEnumerator PlayNextBGM()
	{
		yield return new WaitForSeconds(termBetweenMusic);

		float restoreVol = GetComponent<AudioSource>().volume;

		yield return StartCoroutine(FadeOutSound(fadeOutTime));

		GetComponent<AudioSource>().Stop();
		// Only the main menu loops; in other states the clip ends, and Update then picks the next
		// one.
		if (GameManager.Instance().State != GameState.MainMenu)
		{
			GetComponent<AudioSource>().loop = false;
		}
		else
		{
			GetComponent<AudioSource>().loop = true;
		}

		GetComponent<AudioSource>().clip = GetAudio();
		GetComponent<AudioSource>().volume = restoreVol;
		GetComponent<AudioSource>().Play();

		playbool = false;
	}

	void Update()
	{
		// No new track starts while a level loads or after game over, so the game-over clip plays
		// once and stays silent.
		if (!GetComponent<AudioSource>().isPlaying && !playbool && !Application.isLoadingLevel && GameManager.Instance().State != GameState.GameOver)
		{
			playbool = true;
			StartCoroutine(PlayNextBGM());
		}
	}

	/// <summary>
	/// Volume goes linearly from its start value to zero over the given seconds and stops once it
	/// is at or below 0.1. Example: from 0.8 over 0.5 seconds it stops near 0.44 seconds.
	/// </summary>
	IEnumerator FadeOutSound(float seconds)
	{
		float vol = GetComponent<AudioSource>().volume;
		float startTime = Time.time;
		float endTime = Time.time + seconds;
		go = false;
		while (!go)
		{
			GetComponent<AudioSource>().volume = Mathf.Lerp(vol, 0, (Time.time - startTime) / (endTime - startTime));

			if (GetComponent<AudioSource>().volume <= 0.1)
			{
				go = true;
			}

			yield return null;

		}
	}

	public void Play(AudioClip a, bool loop)
	{
		if (curEffectOn)
		{
			// The SoundSource creates its own GameObject, so it is not kept here.
			new SoundSource(a, loop);
		}
	}
}


public class SoundSource
{
	public GameObject gameObj;

	/// <summary>
	/// Each effect gets its own tagged GameObject with a DestroySound component; custom rolloff
	/// with a 10000 max distance keeps distance from fading the effect.
	/// </summary>
	public SoundSource(AudioClip a, bool Loop)
	{
		gameObj = new GameObject("SoundSource");
		gameObj.AddComponent<AudioSource>();
		gameObj.tag = "soundfx";

		gameObj.GetComponent<AudioSource>().clip = a;
		gameObj.GetComponent<AudioSource>().volume = SoundManager.Instance().effectSoundVol;
		gameObj.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Custom;
		gameObj.GetComponent<AudioSource>().maxDistance = 10000;

		gameObj.AddComponent<DestroySound>();
		if (Loop)
		{
			gameObj.GetComponent<AudioSource>().loop = true;
		}

		gameObj.GetComponent<AudioSource>().Play();
	}
}
