// Stand-in for the car-controller package, not the package: its steering settings and the camera
// that follows the player's car.
using UnityEngine;

public class RCC_Settings : ScriptableObject {

	public static RCC_Settings instance = new RCC_Settings ();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour {

	public GameObject playerCar;

	public void SetPlayerCar (GameObject player) {
		playerCar = player;
	}
}
