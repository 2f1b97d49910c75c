/*
 * Drives a crane every physics step from integer state fields. The rotating part turns within an
 * angle range, the trolley slides along its local z axis, and the rope's Y scale grows or shrinks.
 * The four pointer methods set the rope direction in DownUpStat to 1, -1 or 0. Hook and base1 are
 * snapped to their anchor transforms on each step so they follow the moving parts.
 */
using UnityEngine;
using System.Collections;

public class CranController : MonoBehaviour
{

	[Header ("Basic Excvator Controlls")]
	public Transform rotatPart;
	public Transform scrollPart;
	public float minRotatePart;
	public float maxRotatePart;
	public float minScroll;
	public float maxScroll;
	public int StateRotatPart;
	public int StateScroll;
	public GameObject rope;
	public GameObject hook;
	public Transform position;
	public Transform hookPosition;
	[Header ("Sounds Settings")]
	public AudioClip bodyClip;
	public AudioSource audBody;
	public bool stopMove;
	public GameObject base1;
	public Transform basePoint;
	private float angle;
	public int DownUpStat;
	bool moveDown=false,moveUp=false;

	float yAxis = 0.1f;



	void FixedUpdate ()
	{
		hook.transform.position = hookPosition.transform.position;
		base1.transform.position = basePoint.transform.position;
		switch (StateRotatPart) {
		case 1:
			// Euler angles read back as 0 to 360. Values above 180 become negative, so 350
			// compares as -10 against the limits. Each step turns 0.4 degrees.
			angle = rotatPart.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxRotatePart) {
				rotatPart.localEulerAngles += new Vector3 (0, 0.4f, 0);
			}
			break;
		case -1:
			angle = rotatPart.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minRotatePart) {
				rotatPart.localEulerAngles -= new Vector3 (0, 0.4f, 0);
			}
			break;
		}
		switch (StateScroll) {
		case 1:
			// At its limit the trolley stops and the rope update below still runs. Travel is kept
			// between local z 1 and 7.
			if (scrollPart.transform.localPosition.z >= 7)
				break;
			scrollPart.transform.Translate (Vector3.forward * Time.deltaTime * 5f);
			break;
		case -1:
			if (scrollPart.transform.localPosition.z <= 1)
				break;
			scrollPart.transform.Translate (-Vector3.forward * Time.deltaTime * 5f);
			break;
		}
		// yAxis moves 0.01 per step between 0.1 and 0.85, so a full run from one end to the other
		// takes 75 steps.
		if (DownUpStat == 1) {
			if (yAxis <= 0.1f)
				return;
			yAxis -= 0.01f;
			float val = Mathf.Abs (yAxis);
			rope.transform.localScale = new Vector3 (rope.transform.localScale.x, val, rope.transform.localScale.z);
		}
		if (DownUpStat == -1) {
			// While stopMove holds, each step starts another two-second wait and skips
			// lengthening. The first wait to finish clears the flag.
			if (stopMove) {
				StartCoroutine (WaitToTrue ());
				return;
			}
			if (yAxis >= 0.85f)
				return;
			yAxis += 0.01f;
			float val = Mathf.Abs (yAxis);
			rope.transform.localScale = new Vector3 (rope.transform.localScale.x, val, rope.transform.localScale.z);
		}
	}
	IEnumerator WaitToTrue(){
		yield return new WaitForSeconds (2f);
		stopMove = false;
	}
	public void DownPointerDown(){
		DownUpStat = 1;
	}
	public void DownPointerUp(){
		DownUpStat = 0;
	}
	public void UpPointerDown(){
		DownUpStat = -1;
	}
	public void UpPointerUp(){
		DownUpStat = 0;
	}

}
