/*
 * Tracks an enemy's damage bar on some levels, going by the LevelSelected preference. Each
 * collision with the Player-tagged object lowers the fill of the Image tagged EnemyDamageBar.
 * Update ends the level once that fill drops below 0.01: it freezes both bodies, swaps the driving
 * controls for the revolving camera, and calls GamePlayUi.LevelComplete four seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarHitEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Level 8 also takes damage in OnCollisionEnter, but only levels 2, 5 and 7 are checked
		// for completion here.
		if(PlayerPrefs.GetInt ("LevelSelected") == 2 || PlayerPrefs.GetInt ("LevelSelected") == 5 ||  PlayerPrefs.GetInt ("LevelSelected") == 7 ) //complete
		{
			if (GameObject.FindGameObjectWithTag ("EnemyDamageBar").GetComponent<Image> ().fillAmount < 0.01f) {
				// Lifting the fill to 0.011 puts it back above the threshold, so this block and
				// its Invoke do not run again on the next frame.
				GameObject.FindGameObjectWithTag ("EnemyDamageBar").GetComponent<Image> ().fillAmount = 0.011f;

				// Kinematic bodies are no longer moved by physics while the completion view plays.
				GameObject.FindWithTag ("Enemy").GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;

				FindObjectOfType<GamePlayManager> ().Rcc_Controls.SetActive (false);
				FindObjectOfType<GamePlayManager> ().RevolvingCamera.SetActive (true);
				FindObjectOfType<GamePlayManager> ().RccCamera.SetActive (false);


				Invoke ("LevelComplete", 4.0f);
			}
		}
	}

	void OnCollisionEnter( Collision col)
	{

		// On level 2 each hit takes 0.2, so from a fill of 1 the fifth hit brings it to 0, below
		// the 0.01 threshold.
		if (PlayerPrefs.GetInt ("LevelSelected") == 2 && col.gameObject.tag == "Player") {
			GameObject.FindGameObjectWithTag ("EnemyDamageBar").GetComponent<Image> ().fillAmount -= 0.2f;
		}

		if (PlayerPrefs.GetInt ("LevelSelected") == 5 || PlayerPrefs.GetInt ("LevelSelected") == 7 || PlayerPrefs.GetInt ("LevelSelected") == 8) {

			if (col.gameObject.tag == "Player") {
				// Levels 5, 7 and 8 take 0.1 per hit, so from a fill of 1 about ten hits are
				// needed.
				GameObject.FindGameObjectWithTag ("EnemyDamageBar").GetComponent<Image> ().fillAmount -= 0.1f;
			}

		} 
	}


	public void LevelComplete()
	{
		FindObjectOfType<GamePlayUi> ().LevelComplete ();
	}
}
