/*
 * Handles the crane hook picking up PickAble loads and placing them according to the level. A
 * collision attaches the first load to the hook. Triggers on a Box or Climber then tween the load,
 * or its child rods one after another, onto target transforms. count, childCount, isPick and the
 * two lists carry state between pickup, placing and completion, and finished placements either
 * switch to the loader or report level completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityStandardAssets.Cameras;
public class Hook : MonoBehaviour
{

	public bool isPick;
	public List<GameObject> placingRods;
	public List<GameObject> rodsPositions;
	public Transform[] level7Positions;
	public GameObject myBox;
	public GameObject parentLoader;
	public GameObject placingObject;
	int count;
	int childCount;
	Vector3 position;
	Quaternion rotation;
	int finishedLoads;

	[Header ("Switch to Loader")]
	public RCC_CarControllerV3 loaderRCC;
	public RCC_CarControllerV3 mobileCranRcc;
	public GameObject arrows;
	public GameObject camTargetNew;
	public GameObject animatedObj;
	public GameObject mCranFreak;
	public GameObject mCranControlls;
	bool placed;
	public GameObject animObject;
	int attempt = 1;
	public GameObject animObjectof6;
	public GameObject animObjectof8;
	public GameObject animObjectof10;
	public GameObject windows;
	public GameObject animateWindwo;
	public GameObject climberToActive;
	public GameObject climberToDeactive;
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "PickAble") {
			// Only one load is held at a time; isPick stays true until placing finishes.
			if (isPick == false) {
				myBox = other.gameObject;
				childCount = other.gameObject.transform.childCount;
				isPick = true;
			
	
				other.gameObject.GetComponent<BoxCollider> ().enabled = false;
				other.gameObject.transform.parent = gameObject.transform;
				Destroy (other.gameObject.GetComponent<Rigidbody> ());
					
				// Operator precedence makes this true for a PickObjects load on level 6, or for
				// any load on levels 8, 9 and 10.
				if ((other.gameObject.name == "PickObjects" && Preferences.Instance.Level == 6) || Preferences.Instance.Level == 8 || Preferences.Instance.Level == 9  || Preferences.Instance.Level == 10) {
					if (Preferences.Instance.Level == 8 && attempt == 2) {
						climberToActive.SetActive (true);
						climberToDeactive.SetActive (false);
					}
					// Stops the crane rope from lengthening while the load attaches, until the
					// crane's timer clears the flag.
					FindObjectOfType<CranController> ().stopMove = true;

					// The load's children become the rods to place, in child order, matched by
					// index to the Climber's children.
					for (int i = 0; i < childCount; i++) {
						placingRods.Add (other.gameObject.transform.GetChild (i).gameObject);
					}

				}
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "DestroyObj") {
			Destroy (other.gameObject);
		}
		if (other.gameObject.name == "Box") {
			if (Preferences.Instance.Level == 7) {
				if (isPick) {
						// On level 7 the hook's second child is taken as the load. It is released
						// into parentLoader and tweened to level7Positions[count] with y rotation
						// fixed at 90. The second placement switches to the loader.
						placingObject = gameObject.transform.GetChild (1).gameObject;
						placingObject.transform.parent = parentLoader.transform;	
						placingObject.transform.DORotate (new Vector3 (level7Positions [count].transform.eulerAngles.x, 90, level7Positions [count].transform.eulerAngles.z), 2f);
						placingObject.transform.DOMove (level7Positions [count].transform.position, 2f);
						placingObject.gameObject.GetComponent<BoxCollider> ().enabled = false;
						count++;
						isPick = false;
					if (count >= 2) {
						print ("SwitchToLoader");
						SwitchToLoader ();
					}
				}
			}
			if (Preferences.Instance.Level == 8 && isPick) {
				// The Box's children are the targets, indexed by count. Two placed boxes complete
				// the level. Only a held box is placed.
				myBox.transform.parent = null;	
				myBox.transform.DORotate (new Vector3 (0f, 90, 0), 2f);
				myBox.transform.DOMove (other.gameObject.transform.GetChild (count).transform.position, 2f);
				count++;
				isPick = false;
				if (count >= 2) {
					FindObjectOfType<GameManager> ().LevelComplete ();
				}
			}
		}

		if (other.gameObject.name == "Climber") {
			animObjectof6.SetActive (false);
			animObjectof8.SetActive (false);
			// The Climber's first childCount children become targets, so it needs at least as many
			// children as the load had.
			if ((Preferences.Instance.Level == 6 || Preferences.Instance.Level == 8 || Preferences.Instance.Level == 9 || Preferences.Instance.Level == 10) && isPick) {
				if ((Preferences.Instance.Level == 9 || Preferences.Instance.Level == 10)) {
					other.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}
				for (int i = 0; i < childCount; i++) {
					rodsPositions.Add (other.gameObject.transform.GetChild (i).gameObject);
				}
				PlacingRods ();
			}
		}

	}

	void SwitchToLoader ()
	{
		// Moves driving from the mobile crane to the loader, hides the crane UI, and turns the
		// camera to follow camTargetNew at a larger wall-clip distance.
		loaderRCC.canControl = true;
		mCranFreak.SetActive (false);
		mCranControlls.SetActive (false);
		loaderRCC.transform.gameObject.isStatic = false;
		mobileCranRcc.canControl = false;
		FindObjectOfType <MissionAI>().txtStory.text = "Drive to the destination";
		FindObjectOfType<GameManager> ().ShowInstructions ();
		arrows.SetActive (true);
		FindObjectOfType<FreeLookCam> ().m_LookAngle = 180;
		FindObjectOfType<FreeLookCam> ().SetTarget (camTargetNew.transform);
		FindObjectOfType<FreeLookCam> ().GetComponent<ProtectCameraFromWallClip> ().closestDistance = 10f;
		animatedObj.SetActive (false);
	}

	IEnumerator WaitToHideCollider ()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}

	void OnTriggerExit (Collider other)
	{

		if (Preferences.Instance.Level == 4) {
			if (placed == false) {
				rodsPositions.Clear ();
			}
		}

	}

	void PlacingRods ()
	{
		// Places one rod per call. The rod tweens to the matching target in 0.5 seconds, and its
		// completion destroys that target, advances count, and calls again until count reaches
		// childCount. With three rods this runs three times, then resets state for the next load.
		placingRods [count].transform.parent = null;	
		placingRods [count].transform.DOLocalRotate (rodsPositions [count].transform.localEulerAngles, 0.5f);
		placingRods [count].transform.DOMove (rodsPositions [count].transform.position, 0.5f).OnComplete (() => {
			// On level 10 the last rod also completes the level before the shared cleanup below
			// runs.
			if (Preferences.Instance.Level == 10 && count == childCount - 1) {
				animObject.SetActive (false);
				Destroy (myBox.gameObject);
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			Destroy (rodsPositions [count]);
			count++;
			if (count < childCount) {
				PlacingRods ();
			}
			if (count >= childCount) {
				print ("after placing");
				animObjectof6.SetActive (true);
				animObjectof8.SetActive (false);
				count = 0;
				isPick = false;
				placingRods.Clear ();
				rodsPositions.Clear ();
				Destroy (myBox.gameObject);
				finishedLoads++;
				gameObject.GetComponent<BoxCollider> ().enabled = true;	

				// Level 8's first load leads into window placing and raises attempt to 2, which
				// swaps the climbers on the next pickup. Any other finished load on levels 8, 9
				// and 10 completes the level, and two finished loads complete it on any level.
				if (Preferences.Instance.Level == 8 || Preferences.Instance.Level == 9 || Preferences.Instance.Level == 10) {
					if (Preferences.Instance.Level == 8 && attempt == 1) {
						animObjectof8.SetActive (true);
						PlacingWindows ();
						attempt++;
					} else {
						FindObjectOfType<GameManager> ().LevelComplete ();	
						animObjectof10.SetActive (false);
						animObjectof8.SetActive (false);
					}
				}
				if (finishedLoads >= 2) {
					print ("after count");
					animObjectof6.SetActive (false);
					FindObjectOfType<GameManager> ().LevelComplete ();						
				}
			}
		});
	}

	void PlacingWindows ()
	{
		FindObjectOfType<MissionAI> ().txtStory.text = "Place Windows";
		FindObjectOfType<GameManager> ().ShowInstructions ();
		windows.SetActive (true);
		animateWindwo.SetActive (true);
	}
}
