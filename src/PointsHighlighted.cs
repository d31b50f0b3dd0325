using UnityEngine;

public class PointsHighlighted : MonoBehaviour {
	/// <summary>
	/// Level 1 markers. GamePlayUi switches from element 0 to element 1 on entering the car, so at
	/// least two are needed.
	/// </summary>
	public GameObject[] Points;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
