/*
 * Sets up and watches the gameplay scene according to the level number in the LevelSelected
 * preference. Start enables the matching entry of Levels and picks on-foot (TPC) or vehicle (RCC)
 * controls, finding the RCC camera and the RevolvingCamera-tagged object as needed. Update shows
 * level 1's health and fails the level at zero, and counts objectives on levels 3, 4 and 6.
 * CharacterCollision lowers PlayerHealth and WaterCollision raises FireParticleCount. When an
 * objective is met, the player moves to the revolving camera and GamePlayUi.LevelComplete is
 * called four seconds later. CarReset puts the player car back at SpawnTheCarPoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// CharacterCollision takes 10 per hit, so from 100 it reaches exactly 0 after ten hits, the
	/// value Update checks on level 1.
	/// </summary>
	public int PlayerHealth = 100;
	public GameObject Rcc_Controls;
	public GameObject TPC_Controls;
	public GameObject TpcObject;
	public GameObject RccCamera;
	public GameObject RevolvingCamera;

	public GameObject FireParticles;

	public GameObject[] Levels;
	public GameObject Lvl1_Car_Without_RCC;
	public GameObject Lvl1_Car_with_RCC;



	public GameObject Lvl5_Truck_without_RCC;
	public GameObject Lvl5_RCC_Truck;

	/// <summary>
	/// Checked for equality with 8 on level 3 and 12 on level 6, and reset to 0 once reached.
	/// </summary>
	public int NumberOfZombiesCreushed;
	/// <summary>
	/// Level 4 completes when this equals exactly 5.
	/// </summary>
	public int FireParticleCount;
	/// <summary>
	/// Assigned by GamePlayUi, by SpawnTrigger when the car enters one, and on entering the car in
	/// level 1. CarReset moves the player here.
	/// </summary>
	public Transform SpawnTheCarPoint;

	// Use this for initialization
	IEnumerator Start () {

		// Start is a coroutine so that level 2 can wait. Levels above 4 hide the fire effects.
		if (PlayerPrefs.GetInt ("LevelSelected") > 4) {
			FireParticles.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
			
			// Levels is indexed by level minus one, so level 1 uses element 0.
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			FindObjectOfType<GamePlayUi> ().HealthImage.gameObject.SetActive (true);
			// Level 1 starts on foot. The RCC camera and controls stay off until
			// GamePlayUi.CarEnterButtonPressed turns them on.
			RccCamera = FindObjectOfType<RCC_Camera> ().gameObject;
			RccCamera.SetActive (false);
			TPC_Controls.SetActive (true);
			Rcc_Controls.SetActive (false);



		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 2) {
			TPC_Controls.SetActive (false);
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			RccCamera = FindObjectOfType<RCC_Camera> ().gameObject;
			RevolvingCamera = GameObject.FindWithTag ("RevolvingCamera");
			RevolvingCamera.SetActive (false);
			// WaitForSeconds counts scaled time, and GamePlayUi.Start holds the time scale at
			// 0.000001 until OkPressed. The five seconds therefore count, in effect, from when the
			// objective panel is dismissed.
			yield return new WaitForSeconds (5);
			Rcc_Controls.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 3 || PlayerPrefs.GetInt ("LevelSelected") == 4) {
			TPC_Controls.SetActive (false);
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			Rcc_Controls.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 5) {
			TPC_Controls.SetActive (false);
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			Rcc_Controls.SetActive (true);
			Lvl5_Truck_without_RCC.SetActive (false);
			Lvl5_RCC_Truck.SetActive (true);
		} 

		if (PlayerPrefs.GetInt ("LevelSelected") == 6) {
			TPC_Controls.SetActive (false);
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			Rcc_Controls.SetActive (true);
		} 

		if (PlayerPrefs.GetInt ("LevelSelected") == 7) {
			TPC_Controls.SetActive (false);
			Levels [PlayerPrefs.GetInt ("LevelSelected") - 1].SetActive (true);//Enabling the level
			Rcc_Controls.SetActive (true);
			FindObjectOfType<GamePlayUi> ().TimerImage.gameObject.SetActive(true);

		} 


		// Level 2 finds both cameras above and level 1 finds only the RCC camera. Every other
		// level finds them here, and the revolving camera stays hidden until a level completes.
		if (PlayerPrefs.GetInt ("LevelSelected") != 2 && PlayerPrefs.GetInt ("LevelSelected") != 1) { 

			RccCamera = FindObjectOfType<RCC_Camera> ().gameObject;
			RevolvingCamera = GameObject.FindWithTag ("RevolvingCamera");
			RevolvingCamera.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt ("LevelSelected") == 1)
		{
			// Setting 1 stops LevelFail from being called again on the next frame.
			if (PlayerHealth == 0) {
				PlayerHealth = 1;
				FindObjectOfType<GamePlayUi>().LevelFail ();
			}
			else{
				FindObjectOfType<GamePlayUi>().HealthText.text = PlayerHealth.ToString() ;
			}
		}

		if(PlayerPrefs.GetInt ("LevelSelected") == 3)
		{
			FindObjectOfType<GamePlayUi> ().NoOfZombiesText.text = NumberOfZombiesCreushed +"/"+8;

			// Resetting the count to 0 makes this branch run once, so only one LevelComplete is
			// scheduled.
			if (NumberOfZombiesCreushed == 8) {
				NumberOfZombiesCreushed = 0;
				RevolvingCamera.SetActive (true);
				Rcc_Controls.SetActive (false);
				RccCamera.SetActive (false);

				Invoke ("LevelComplete", 4.0f);
			}
		}


		if(PlayerPrefs.GetInt ("LevelSelected") == 4)
		{
			FindObjectOfType<GamePlayUi> ().NoofFiresText.text = FireParticleCount +"/"+5;

			if (FireParticleCount == 5) {
				FireParticleCount = 0;
				RevolvingCamera.SetActive (true);
				Rcc_Controls.SetActive (false);
				RccCamera.SetActive (false);
				Invoke ("LevelComplete", 4.0f);
			}
		}

		if(PlayerPrefs.GetInt ("LevelSelected") == 6)
		{
			FindObjectOfType<GamePlayUi> ().NoOfZombiesText.text = NumberOfZombiesCreushed +"/"+12;
			if (NumberOfZombiesCreushed == 12) {
				NumberOfZombiesCreushed = 0;
				RevolvingCamera.SetActive (true);
				Rcc_Controls.SetActive (false);
				RccCamera.SetActive (false);
				Invoke ("LevelComplete", 4.0f);
			}
		}
	
	}

	public void LevelComplete()
	{
		FindObjectOfType<GamePlayUi> ().LevelComplete ();
	}

	public void CarReset()
	{
		// The car's own reset runs first, then its position is set to the spawn point.
		GameObject.FindWithTag ("Player").GetComponent<RCC_CarControllerV3> ().StuckCarReset ();
		GameObject.FindWithTag ("Player").transform.position = SpawnTheCarPoint.position;
	}

}
