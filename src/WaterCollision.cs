/*
 * Each particle collision reported with a Particle-tagged object lowers that object's particle
 * start lifetime by 0.05. Below 0.06, the object is hidden and GamePlayManager.FireParticleCount
 * goes up by one.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnParticleCollision(GameObject ps)
	{
		if (ps.tag == "Particle") {
			ps.GetComponent<ParticleSystem> ().startLifetime -= 0.05f;
			if (ps.GetComponent<ParticleSystem> ().startLifetime < 0.06f) {
				// From a lifetime of 1, the nineteenth hit reaches 0.05 and lands here. Setting
				// 0.061 lifts it back above the threshold.
				ps.GetComponent<ParticleSystem> ().startLifetime = 0.061f;
				ps.SetActive (false);
				FindObjectOfType<GamePlayManager> ().FireParticleCount++;
			}
		
		}
	}
}
