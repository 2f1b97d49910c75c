// Stand-in for the car controller package (RCC): a car takes its pedal only while it may be
// controlled; the car camera keeps the car it follows. No driving physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	/// <summary>The host's pedal, 0 to 1.</summary>
	public float pedal;

	public float gasInput { get { return canControl ? pedal : 0; } }
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}
