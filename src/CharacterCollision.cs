using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterCollision : MonoBehaviour {
	private bool immune;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator OnCollisionEnter( Collision col)
	{
		// The flag gives three seconds of immunity after a zombie hit, so contact costs at most 10
		// health per three seconds.
		if(col.gameObject.tag == "Flesh" && !immune)
		{
			immune = true;
			FindObjectOfType<GamePlayManager> ().PlayerHealth -= 10;
			yield return new WaitForSeconds (3.0f);
			immune = false;
		}
	}
}
