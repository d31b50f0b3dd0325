/*
 * Drives the gameplay HUD and menus. It shows the current level's objective, reveals the counters
 * and buttons each level uses, and handles pause, restart, next, home and the fire and water
 * buttons. Pausing sets Time.timeScale to a tiny value, and resume, OK and restart set it back to
 * 1. Other scripts call LevelComplete and LevelFail, which play a sound, wait two seconds through
 * Invoke and then show the end panel. Completing a level also unlocks the next one by raising
 * LevelInfo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GamePlayUi : MonoBehaviour {

	public Image PauseImage;
	public Image LevelCompleteImage;
	public Image LevelFailImage;
	public Image ObjectiveImage;
	public Image loadingImage;
	public Image TaskCompleteBAR;
	public Text ObjectiveText;
	public Text TimerText;
	public Text NoofFiresText;
	public Text NoOfZombiesText;
	public Image NumberOf_Fires;
	public Image NumberOfZombies;
	public Text HealthText;
	public string[] ObjectiveTexts;
	/// <summary>
	/// Level 1 progress, read by OnTrigger. At 1 the trigger shows the car door prompt; after
	/// CarEnterButtonPressed it is 2 and the trigger shows TaskCompleteBAR instead.
	/// </summary>
	public int taskNumber = 1;

	public ParticleSystem BulletParticle;
	public ParticleSystem WaterParticle;

	public Image DoorTOEnter;
	public Image TimerImage;
	public Image WaterBar;
	public Image WaterBarInner;
	/// <summary>
	/// True while the water button is not held. The water bar drains only while this is false.
	/// </summary>
	bool waterOff = true;

	public Image HealthImage;

	public Button WaterButton;
	public Button FireButton;

	public Button RespawnButton;



	// Use this for initialization
	void Start () {

		ObjectiveImage.gameObject.SetActive (true);
		// ObjectiveTexts is indexed by level minus one, so it needs one entry per playable level.
		ObjectiveText.text = ObjectiveTexts [PlayerPrefs.GetInt ("LevelSelected") - 1];
		// A near-zero time scale holds the game while the objective panel is up, until OkPressed
		// restores 1.
		Time.timeScale = 0.000001f;

		if (PlayerPrefs.GetInt ("LevelSelected") == 3 || PlayerPrefs.GetInt ("LevelSelected") == 6 ) {
			TimerImage.gameObject.SetActive (true);
			NumberOfZombies.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 4) {
			NumberOf_Fires.gameObject.SetActive (true);
			WaterButton.gameObject.SetActive (true);
		}



		if (PlayerPrefs.GetInt ("LevelSelected") != 1) {
			// Levels other than 1 start with car controls, so the respawn point and button are set
			// up at once. Level 1 does this in CarEnterButtonPressed.
			FindObjectOfType<GamePlayManager> ().SpawnTheCarPoint = GameObject.FindWithTag ("Player").transform;
			RespawnButton.gameObject.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("LevelSelected") == 4) {
			WaterBar.gameObject.SetActive (true);
			if (!waterOff) {
				
				// At 0.001 per frame, a bar falling from 1 to the 0.01 threshold takes 990 frames
				// of held water, so the time depends on frame rate.
				WaterBarInner.fillAmount -= 0.001f;
			}
			if (WaterBarInner.fillAmount <= 0.01f) {
				// Raising the fill past the threshold, stopping the flow and hiding the button keep
				// LevelFail from being called again.
				WaterBarInner.fillAmount = 0.011f;
				WaterParticle.Stop ();
				waterOff = true;
				WaterButton.gameObject.SetActive (false);
				LevelFail ();
			}
		}



	}

	public void PausePressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.ShowThisSceneAds (3);
		// ResumePressed sets the time scale back to 1.
		Time.timeScale = 0.00001f;
		PauseImage.gameObject.SetActive (true);
	}

	public void ResumePressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		Time.timeScale = 1.0f;
		PauseImage.gameObject.SetActive (false);
	}

	public void RestartPressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		Time.timeScale = 1.0f;
		SceneManager.LoadScene ("GamePlay");
	}

	public void NextPressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		PlayerPrefs.SetInt ("LevelSelected", PlayerPrefs.GetInt ("LevelSelected") + 1);

		// Moving past level 7 keeps LevelSelected at 7 and returns to the main menu instead of
		// loading gameplay.
		if (PlayerPrefs.GetInt ("LevelSelected") > 7) {
			PlayerPrefs.SetInt ("LevelSelected", 7);
			SceneManager.LoadScene ("MainMenu");
		} else {
			SceneManager.LoadScene ("GamePlay");
		}

	}

	public void HomePressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		SceneManager.LoadScene ("MainMenu");
	}

	public void OkPressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		Time.timeScale = 1.0f;
		ObjectiveImage.gameObject.SetActive (false);
	}

	public void LevelComplete()
	{
		SoundManager.instance.OnLevelComplete ();
		// Only finishing the highest unlocked level unlocks another. With LevelInfo 3, completing
		// level 3 makes it 4, while replaying level 2 leaves it at 3.
		if (PlayerPrefs.GetInt ("LevelSelected") == PlayerPrefs.GetInt ("LevelInfo")) {
			PlayerPrefs.SetInt ("LevelInfo", PlayerPrefs.GetInt ("LevelInfo") + 1);
		}
		// The end panel and the time freeze follow in LevelCompletedInvoke.
		Invoke ("LevelCompletedInvoke", 2.0f);
	}

	public void LevelCompletedInvoke()
	{
		LevelCompleteImage.gameObject.SetActive (true);
		Time.timeScale = 0.000001f;
		AdsManager.instance.ShowThisSceneAds (2);
	}



	public void LevelFail()
	{
		SoundManager.instance.OnLevelFail ();
		AdsManager.instance.ShowThisSceneAds (2);
		Invoke ("LevelFailedInvoke", 2.0f);
	}
	public void LevelFailedInvoke()
	{
		LevelFailImage.gameObject.SetActive (true);
		Time.timeScale = 0.00001f;
	}


	public void FirePressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		BulletParticle.Play ();
	}
	public void FireReleased()
	{
		BulletParticle.Stop ();
	}

	public void WaterPressed()
	{
		SoundManager.instance.OnButtonPressedSound ();
		WaterParticle.Play ();
		waterOff = false;
	}
	public void WaterReleased()
	{
		WaterParticle.Stop ();
		waterOff = true;
	}


	/// <summary>
	/// Each press advances taskNumber, which changes the prompt OnTrigger shows.
	/// </summary>
	public void CarEnterButtonPressed()
	{
		taskNumber = taskNumber + 1;
		SoundManager.instance.OnButtonPressedSound ();
		DoorTOEnter.gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
			// Level 1 swaps the on-foot character and the plain car for the drivable car, points
			// the RCC camera at the car controller found in the scene, and moves the highlight
			// from the first point to the second.
			FindObjectOfType<GamePlayManager> ().TpcObject.SetActive (false);
			FindObjectOfType<GamePlayManager> ().RccCamera.SetActive (true);
			FindObjectOfType<GamePlayManager> ().Lvl1_Car_Without_RCC.SetActive (false);
			FindObjectOfType<GamePlayManager> ().Lvl1_Car_with_RCC.SetActive (true);
			FindObjectOfType<GamePlayManager> ().RccCamera.GetComponent<RCC_Camera> ().playerCar = FindObjectOfType<RCC_CarControllerV3> ().transform;

			FindObjectOfType<GamePlayManager> ().TPC_Controls.SetActive (false);
			FindObjectOfType<GamePlayManager> ().Rcc_Controls.SetActive (true);

			FindObjectOfType<PointsHighlighted> ().Points [0].SetActive (false);
			FindObjectOfType<PointsHighlighted> ().Points [1].SetActive (true);

			// The respawn point is set here, not in Start, because level 1 has no drivable car
			// before this.
			FindObjectOfType<GamePlayManager> ().SpawnTheCarPoint = GameObject.FindWithTag ("Player").transform;
			RespawnButton.gameObject.SetActive (true);
		}
	}

}
