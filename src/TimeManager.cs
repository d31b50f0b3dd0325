using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Countdown for the timed levels 3, 6 and 7. The level fails when it runs out.
/// </summary>
public class TimeManager : MonoBehaviour {

	public int Minute;
	public float Seconds = 59;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("LevelSelected") == 3) {
			Minute = 1;
			Seconds = 59;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 6) {
			Minute = 2;
			Seconds = 30;
		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 7) {
			Minute = 2;
			Seconds = 30;
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		GameTimer ();
	}
	public void GameTimer()//gametimer method
	{

		Seconds = Seconds - Time.deltaTime;
		// When seconds run out, a minute is taken and seconds restart at 59. Level 3 lasts 59+59 =
		// 118 s. Levels 6 and 7 last 30+59+59 = 148 s.
		if (Seconds <= 0.0f && Minute > 0) {
			Minute--;
			Seconds = 59;
		} else if (Seconds == 0 && Minute > 0) {
			Seconds = 59;
		} else if (Seconds < 0 && Minute == 0) {
			FindObjectOfType<GamePlayUi>().LevelFail ();
			Seconds = 0;
			enabled = false;
		}

		// Seconds that round below 10 get a leading zero. Minutes always get a "0" prefix, which
		// holds only for single-digit minutes.
		if (Seconds < 9.5f) {
			FindObjectOfType<GamePlayUi>().TimerText.text = "0" + Minute + " : 0" + Seconds.ToString("F0");
		} else {
			FindObjectOfType<GamePlayUi>().TimerText.text = "0" + Minute + " : " + Seconds.ToString("F0");
		}
	}
}
