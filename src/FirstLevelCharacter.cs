/*
 * When a Player collides, sets the mission text, gives driving control, stops waypoint following,
 * and after 0.4 seconds shows the drive controls and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FirstLevelCharacter : MonoBehaviour
{
	public RCC_CarControllerV3 controller;
	public GameObject driveControlls;
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Player") {
			FindObjectOfType<MissionAI> ().txtStory.text = "You have to construct President House! Drive to the construction area";
			controller.canControl = true;
			FindObjectOfType<GameManager> ().ShowInstructions ();
			gameObject.GetComponent<FollowWayPoints> ().enabled = false;
			gameObject.GetComponent<FollowWayPoints> ().speed = 0f;
			StartCoroutine (WaitToDestroy ());
		}
	}

	IEnumerator WaitToDestroy(){
		yield return new WaitForSeconds(0.4f);
		driveControlls.SetActive (true);
		Destroy (gameObject);
	}
}
