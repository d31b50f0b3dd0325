/*
 * Shows level 1 prompts while the player stands in this trigger, and kills objects that hit it. On
 * entry, taskNumber 1 shows the car door button and taskNumber 2 shows the task complete bar.
 * Leaving hides whichever of the two matches the current taskNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class OnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
			if (col.gameObject.transform.tag == "Player") {
				if (FindObjectOfType<GamePlayUi>().taskNumber == 1) {
					FindObjectOfType<GamePlayUi> ().DoorTOEnter.gameObject.SetActive (true);
				} else if (FindObjectOfType<GamePlayUi> ().taskNumber == 2) {
					FindObjectOfType<GamePlayUi> ().TaskCompleteBAR.gameObject.SetActive (true);
				} 
			}
		}	
	}

	void OnTriggerExit(Collider col)
	{
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
			if (col.gameObject.transform.tag == "Player") {
				if (FindObjectOfType<GamePlayUi>().taskNumber == 1) {
					FindObjectOfType<GamePlayUi> ().DoorTOEnter.gameObject.SetActive (false);
				} else if (FindObjectOfType<GamePlayUi> ().taskNumber == 2) {
					FindObjectOfType<GamePlayUi> ().TaskCompleteBAR.gameObject.SetActive (false);
				} 
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{
		// Flesh-tagged objects are expected to carry a DamageManager. Setting its hp to 0 is how
		// they are killed here.
		if (col.gameObject.transform.tag == "Flesh") {
			col.gameObject.GetComponent<DamageManager> ().hp = 0;

		}
	}
}
