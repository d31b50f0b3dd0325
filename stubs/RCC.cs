// Stand-in for the car-physics asset: the console's commands move the cars, not physics.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {

	public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour {

	public void StuckCarReset () { Debug.Log (name + " reset"); }
}
