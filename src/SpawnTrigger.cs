using UnityEngine;

public class SpawnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.transform.tag == "Player") 
		{
			// Only a Player-tagged object carrying the car controller moves the checkpoint.
			if (col.gameObject.GetComponent<RCC_CarControllerV3> ()) 
			{
				Debug.Log ("sdfsdf");
				// CarReset later moves the car to this trigger's position.
				FindObjectOfType<GamePlayManager> ().SpawnTheCarPoint = this.gameObject.transform;
			}
		}
	}
}
