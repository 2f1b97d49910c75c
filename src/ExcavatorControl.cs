/*
 * Runs an excavator whose body, boom, arm and bucket turn by fixed steps inside angle limits,
 * driven by integer state fields set elsewhere. Curling the bucket past -20 arms picking, and
 * tipping it to -50 or below triggers dumping. Triggers and collisions then grab a PickAble object
 * or load sand, and each dump over the Stand counts toward a two-dump progress bar. On level 4 the
 * second dump hands control to the mixer, while SwitchToLoader hands it to the loader; each switch
 * retargets the follow camera and swaps the visible controls.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityStandardAssets.Cameras;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ExcavatorControl : MonoBehaviour
{

	[Header ("Basic Excvator Controlls")]
	public Transform body;
	public Transform lBow;
	public Transform arm;
	public Transform hand;
	public float minBody;
	public float maxBody;
	public float minLBow;
	public float maxLBow;
	public float minArm;
	public float maxArm;
	public float minHand;
	public float maxHand;
	public int StateBody;
	public int StateLBow;
	public int StateArm;
	public int StateHand;
	public GameObject sand;
	public GameObject sandInhand;
	public GameObject handObject;
	public GameObject sandParticles;

	[Header ("Hand Controlls")]
	[Header ("Switch To Mixture")]
	public bool pickNow;
	public bool dropNow;
	public bool picked;
	public bool throwSand;
	public int attempt;
	public GameObject missionPanel;
	public GameObject panelChild;
	public GameObject pickObject;
	public Transform objPosition;
	public Material redTrans;
	public Material greenTran;
	public MeshRenderer cubeRendrer;
	public GameObject rainParitcles;
	public GameObject progressBar;
	public Text progressCount;
	public Image fillImage;
	int randomNumber;
	private float angle;
	int totalObjects;
	float percentage;
	int currCount, count;

	public GameObject parentOfDrop;

	[Header ("Switch to Mixture")]
	public GameObject mixture;
	public GameObject playerCamera;
	public GameObject freeRegCamera;
	public GameObject mixtureControlls;
	public GameObject extraObjects;
	public GameObject exFreak;


	[Header ("Switch to Loader")]
	public GameObject loader;
	public GameObject loaderPosition;
	public GameObject excvatorFreak;
	public GameObject laoderControlls;
	public GameObject level18Objects;
	public GameObject arrows, level18Arrows;
	public GameObject objectToHide;

	void Start ()
	{
		// Range with int bounds excludes 4 and gives 0 to 3, so rain appears in about one start in
		// four.
		randomNumber = Random.Range (0, 4);
		if (randomNumber == 3) {
			rainParitcles.SetActive (true);
		}
		if (Preferences.Instance.Level == 4) {
			progressBar.SetActive (true);
		}
		// totalObjects is still 0 here, so currCount starts at 0, and the integer division 0 / 2
		// leaves the bar at 0%.
		currCount = totalObjects;
		totalObjects = 2;
		percentage = currCount / totalObjects;
		progressCount.text = percentage + "%";
		fillImage.fillAmount = percentage / 100f;
	}

	/// <summary>
	/// Counts one dump. With two objects, the first call gives 50 and the second gives 100. The
	/// fill tweens over two seconds, and the label is rewritten from the fill on every tween
	/// update.
	/// </summary>
	public void ProgressBar ()
	{
		currCount = currCount + 1;
		percentage = (float)currCount / totalObjects * 100;
		progressCount.text = percentage.ToString ();
		fillImage.DOFillAmount (percentage / 100f, 2).OnUpdate (() => {
			progressCount.text = (int)(fillImage.fillAmount * 100) + "%";
		}).WaitForCompletion ();
	}

	/// <summary>
	/// Lets each pickup add to the progress bar only once, because DropObject runs on every physics
	/// step while the bucket stays tipped.
	/// </summary>
	private bool canCountDump = true;
	void OnTriggerStay (Collider other)
	{
		// On level 4, a PickAble contact while picking loads sand into the bucket and sinks the
		// pile slightly; both attempts do the same. Clearing pickNow stops reloading on later
		// stays.
		if (pickNow) {
			if (other.gameObject.tag == "PickAble" && Preferences.Instance.Level == 4) {
				if (attempt == 0) {
					other.transform.DOMoveY (other.gameObject.transform.position.y + -0.03f, 0.6f);
					sandInhand.SetActive (true);
				} else if (attempt == 1) {
					sandInhand.SetActive (true);
					other.transform.DOMoveY (other.gameObject.transform.position.y + -0.03f, 0.6f).OnComplete (() => {

					});
				}
				picked = true;
				pickNow = false;
				canCountDump = true;
			}
		}

		// Being over the Stand turns it green and allows dumping; OnTriggerExit undoes both.
		if (other.gameObject.name == "Stand") {
			other.gameObject.GetComponent<MeshRenderer> ().material = greenTran;
			throwSand = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "Stand") {
			other.gameObject.GetComponent<MeshRenderer> ().material = redTrans;
			throwSand = false;
		}
		if (other.gameObject.tag == "PickAble") {
			throwSand = false;
		}
	}

	void OnCollisionEnter (Collision other)
	{
		// Removing the rigidbody and collider and parenting the object to the hand makes it ride
		// with the bucket at objPosition.
		if (pickNow) {
			if (other.gameObject.tag == "PickAble") {
				other.gameObject.transform.GetChild (0).gameObject.SetActive (false); 
				Destroy (other.gameObject.GetComponent<Rigidbody> ());
				pickObject = other.gameObject;
				other.gameObject.GetComponent<MeshCollider> ().enabled = false;
				other.gameObject.transform.parent = handObject.transform;
				other.gameObject.transform.position = objPosition.transform.position;
			}
		}
	}

	void DropObject ()
	{
		if (dropNow) {
			// Sand is dumped only if it was loaded and the bucket is over the Stand.
			if (attempt == 0 || attempt == 1) {
				if (picked && throwSand) {
					sandInhand.SetActive (false);
					sandParticles.SetActive (true);
					if (!canCountDump)
						return;
					StartCoroutine (StopDropping ());
					canCountDump = false;
					ProgressBar ();
				}
			}
			// Drops the object of an earlier pickup once. The restored rigidbody and collider let the
			// object fall under physics.
			if (Preferences.Instance.Level == 18 && pickObject) {
				pickObject.AddComponent<Rigidbody> ();
				pickObject.GetComponent<MeshCollider> ().enabled = true;
				pickObject.transform.parent = parentOfDrop.transform;
				pickObject = null;
			}
		}
	}

	IEnumerator StopDropping ()
	{
		yield return new WaitForSeconds (2f);
		// Runs two seconds after a counted dump. The first dump moves attempt from 0 to 1, and a
		// dump made with attempt already at 1 on level 4 switches to the mixer.
		if (Preferences.Instance.Level == 4 && attempt == 1) {
			
			SwitchControlls ();
			 
			gameObject.GetComponent<RCC_CarControllerV3> ().canControl = false;
		}
		sandParticles.SetActive (false);
		picked = false;
		attempt = 1;
	}

	void SwitchControlls ()
	{
		// Hands driving to the mixer, hides the excavator UI and extra objects, and points the
		// camera at the mixer.
		mixture.GetComponent<RCC_CarControllerV3> ().canControl = true;
		progressBar.SetActive (false);
		exFreak.SetActive (false);
		arrows.SetActive (true);
		extraObjects.SetActive (false);
		FindObjectOfType<MissionAI> ().txtStory.text = "Throw mixer in hole to make base";
		FindObjectOfType<GameManager> ().ShowInstructions ();
		excvatorFreak.SetActive (false);
		mixtureControlls.SetActive (true); 
		FindObjectOfType<FreeLookCam> ().SetTarget (mixture.transform);
	}

	public void SwitchToLoader ()
	{
		// Slides the mission panel in, moves driving from this vehicle to the loader, and shows
		// the loader controls and arrows. The level 18 arrows appear only on that level.
		objectToHide.SetActive (false);
		missionPanel.SetActive (true);
		panelChild.transform.DOLocalMoveX (0, 1f).SetEase (Ease.OutBounce);
		FindObjectOfType<MissionAI> ().txtStory.text = "Drive the loader and reach the destination";
		GetComponent<RCC_CarControllerV3> ().canControl = false;
		loader.GetComponent<RCC_CarControllerV3> ().canControl = true;
		FindObjectOfType<FreeLookCam> ().SetTarget (loader.transform);
		excvatorFreak.SetActive (false);
		laoderControlls.SetActive (true);
		arrows.SetActive (true);
		if (Preferences.Instance.Level == 18) {
			level18Arrows.SetActive (true);
		}
		level18Objects.SetActive (true);
	}
	
	void FixedUpdate ()
	{
		switch (StateBody) {
		case 1:
			// Mapping angles above 180 to negative turns 350 into -10 before the limits are
			// checked. Every joint below uses the same mapping.
			angle = body.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxBody) {
				body.localEulerAngles += new Vector3 (0, 0.4f, 0);
			} 
			break;
		case -1:
			angle = body.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minBody) {
				body.localEulerAngles -= new Vector3 (0, 0.4f, 0);
			} 
			break;
		}
		switch (StateLBow) {
		case 1:
			angle = lBow.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxLBow) {
				lBow.localEulerAngles += new Vector3 (0, 0, 0.3f);
			} 
			break;
		case -1:
			angle = lBow.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minLBow) {
				lBow.localEulerAngles -= new Vector3 (0, 0, 0.3f);
			} 
			break;
		}
		switch (StateArm) {
		case 1:
			angle = arm.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxArm) {
				arm.localEulerAngles += new Vector3 (0, 0, 0.3f);
			} 
			break;
		case -1:
			angle = arm.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minArm) {
				arm.localEulerAngles -= new Vector3 (0, 0, 0.3f);
			} 
			break;
		}
		switch (StateHand) {
		case 1:
			angle = hand.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxHand) {

				hand.localEulerAngles += new Vector3 (0, 0, 1f);
				// angle is read before this step's turn, so the flags react to the previous angle.
				if (angle >= -20) {
					pickNow = true;
					dropNow = false;
				} 
			} 
			break;
		case -1:
			angle = hand.transform.localEulerAngles.z;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minHand) {
				hand.localEulerAngles -= new Vector3 (0, 0, 1f);
				if (angle < -20) {
					pickNow = false;
				} 
				// At -50 or below, each step that keeps turning toward minHand enables dropping
				// and calls DropObject.
				if (angle <= -50) {
					dropNow = true;
					pickNow = false;
					DropObject ();
				}
			} 
			break;
		}
	}
}
