/*
 * Runs the concrete mixer vehicle: its drum spins every frame until unloading starts, and exhaust
 * particles follow the gas input. Arriving at a "Destination" trigger raises drag to 200 to hold
 * the vehicle and shows the on/off buttons. Their handler UnloadMixture tips the pivot, pours and
 * completes the level, and StopToFill restores the vehicle 3 seconds into the pour. In level 4,
 * Start parks the mixer at a fixed marker with driving disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.Cameras;

public class Mixture : MonoBehaviour {

	public GameObject mixture;
	public GameObject btnUnlod;
	[Header("Mixture Controlls")]
	public float speed = 10f;
	bool moveRight = true;
	public GameObject onOffButtons;
	public GameObject onButton;
	public GameObject mixturePivit;
	public GameObject unoadObject;
	public GameObject bottomUp;
	public Transform level4Position;
  public GameObject SilencerParticles;
  
  public GameObject allControlls;
  public GameObject mixtureHide;
  public GameObject roller;
  public GameObject position;
  public GameObject ground;
  public GameObject extraMixutes;
  public GameObject newCamTarget;
  void Start () {
    if(Preferences.Instance.Level == 4)
    {
      gameObject.transform.position = level4Position.transform.position;
      gameObject.transform.rotation = level4Position.transform.rotation;
      gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
      gameObject.isStatic = true;
    }
	}
	
	void Update () {
		if(moveRight)
		{
			// Rotate works in local space, so speed is in degrees per second around local x; the
			// default of 10 turns the drum 10 degrees each second.
			mixture.transform.Rotate(Vector3.right * Time.deltaTime * speed);
		}

		if( gameObject.GetComponent<RCC_CarControllerV3>().gasInput == 0 )
		{
			SilencerParticles.SetActive(false);
		}
		else
		{
			SilencerParticles.SetActive(true);
		}
	}
	
	public void UnloadMixture()
	{
    if(Preferences.Instance.Level == 4)
    {
      allControlls.SetActive(false);
      NewCameraView();
    }
		moveRight = false;
		onButton.SetActive(false);
		// The tilt takes 2 seconds. Then the pour object appears, StopToFill starts and bottomUp
		// moves over 3 seconds, so the coroutine and the final tween reset the pivot to the same
		// angle at about the same time.
		mixturePivit.transform.DOLocalRotate(new Vector3(-35.393f, 85.568f, 99f), 2f).OnComplete( () =>
		{
			unoadObject.SetActive(true);
			StartCoroutine(StopToFill());
			bottomUp.transform.DOLocalMoveY(-20.9f, 3f).OnComplete( () =>
			{
				mixturePivit.transform.DOLocalRotate(new Vector3(-35.393f,85.568f,7.633f), 2f);
        FindObjectOfType<GameManager>().LevelComplete();
			});
		});
		
		
		
	}

	IEnumerator StopToFill()
	{
		yield return new WaitForSeconds(3);
		onOffButtons.SetActive(false);
		unoadObject.SetActive(false);
		mixturePivit.transform.DOLocalRotate(new Vector3(-35.393f,85.568f,7.633f), 2f);
		// Removes the drag of 200 set on arrival so the vehicle can move freely again.
		gameObject.GetComponent<Rigidbody>().drag = 0.05f;
	}
	void SwitchControlls()
	{
    roller.SetActive(true);
     FindObjectOfType<FreeLookCam>().SetTarget(roller.transform);
        roller.transform.position = position.transform.position;
        roller.transform.rotation = position.transform.rotation;
         mixtureHide.SetActive(false);
         ground.SetActive(true);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Destination")
		{	
			onOffButtons.SetActive(true);
			onButton.SetActive(true);
			gameObject.GetComponent<Rigidbody>().drag = 200;
			
		}
	}

  void NewCameraView()
  {
    FindObjectOfType<FreeLookCam>().SetTarget(newCamTarget.transform);
     FindObjectOfType<FreeLookCam>().m_LookAngle = -90;
    extraMixutes.SetActive(true);
  }

}
