/*
 * Turns on rain in about one start in four, and when the car hits an object named Parking it stops
 * the car with heavy drag, takes away player control and reports the level complete.
 */
using UnityEngine;

public class MotorCar : MonoBehaviour
{
    public GameObject rainParticles;
    int randomNumber;
    // Start is called before the first frame update
    void Start()
    {
        randomNumber = Random.Range(0, 4);
        if (randomNumber == 3)
        {
            rainParticles.SetActive(true);
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Parking")
        {
            gameObject.GetComponent<Rigidbody>().drag = 200;
            gameObject.GetComponent<RCC_CarControllerV3>().canControl= false;
            FindObjectOfType<GameManager>().LevelComplete();
        }
    }
}
