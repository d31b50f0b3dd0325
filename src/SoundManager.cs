/*
 * Keeps one sound player alive across scenes. The first instance becomes the static instance and
 * survives scene loads, while later copies destroy themselves. It plays the button, level complete
 * and level fail clips through the AudioSource on its object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource BgSound;
	public AudioClip ButtonClickedSound;
	public AudioClip LevelCOmpleteSound;
	public AudioClip LevelFailSound;
	public static SoundManager instance = null;
	public Color CarColor;
	public int drift_amount;

	// Use this for initialization
	void Awake () {
		if (instance == null) 
		{
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
		else
		{
			Destroy (this.gameObject);
		}
		// Background music starts only when this wakes in the splash scene.
		if (Application.loadedLevelName == "SplashScene") {
			BgSound.Play ();            
		} 
	}

	void OnLevelWasLoaded(int level)
	{
		// The scene with build index 3 plays the music at half volume, and every other scene at
		// full volume.
		if (level == 3) {
			BgSound.volume = 0.5f;
		} else {
			BgSound.volume = 1.0f;
		}
	}



	public void OnButtonPressedSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (ButtonClickedSound);
	}
	public void OnLevelComplete()
	{
		GetComponent<AudioSource> ().PlayOneShot (LevelCOmpleteSound);
	}
	public void OnLevelFail()
	{
		GetComponent<AudioSource> ().PlayOneShot (LevelFailSound);
	}
}
