using UnityEngine;

/// <summary>
/// A zombie's health. A car's OnTrigger sets hp to 0; the zombie then counts once as crushed and
/// is switched off.
/// </summary>
public class DamageManager : MonoBehaviour {

	public int hp = 100;

	// Update is called once per frame
	void Update () {
		if (hp <= 0) {
			FindObjectOfType<GamePlayManager> ().NumberOfZombiesCreushed++;
			gameObject.SetActive (false);
		}
	}
}
