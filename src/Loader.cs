/*
 * Runs the loader vehicle's level flow, keyed on Preferences.Instance.Level. Start parks the
 * vehicle at a per-level marker for levels 4, 7 and 8 and turns off its driving, and Update
 * toggles exhaust particles from the gas input. Entering a trigger tagged "Destination" either
 * finishes the level, prompts a load in level 3, or shows the unload button, whose handler
 * UnloadLoader tips the trailer with DOTween. WaitToEmpty then tilts the trailer back and either
 * hands play to the bulldozer through SwitchToBuildozer in level 6 or completes level 18.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.Cameras;


public class Loader : MonoBehaviour {

	[Header("Trailer Controlls")]
	public GameObject trailer;
	public GameObject trailerDoor;
	public GameObject sandParticles;
    public GameObject objToUnload;
    public GameObject excvator;
	[Header("Levels Objects etc")]
	public GameObject btnUnload;
	public GameObject btnLoad;
	public GameObject freeLookCamera;
	public GameObject carDriveCamera;
	public GameObject level7Objects;
	public GameObject level4Object;
    public GameObject level8Obects;
    public GameObject leve3Objects;
    public Transform level4Position;
	public Transform level7Position;
	public Transform level8Position;

	bool moveSandTexture;

	int randomNumber;
	public GameObject SilencerParticles;
	public GameObject sandStrom;

	[Header("Swith To Buildozer")]
		public GameObject buildozer;
		public GameObject newSands;
		public GameObject buldozerPosition;
		public GameObject buildozerControlls;
		public GameObject loaderControlls;
    	public GameObject missionPanel;
    public GameObject panelChild;
	/// <summary>
	/// Levels other than 4, 7 and 8 leave the vehicle where the scene put it, with driving still
	/// enabled; only level 4 also flags the object static.
	/// </summary>
	void Start () {
    if(Preferences.Instance.Level == 4)
    {
      gameObject.transform.position = level4Position.transform.position;
      gameObject.transform.rotation = level4Position.transform.rotation;
      gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
      gameObject.isStatic = true;
      level4Object.SetActive(true);
    }else if(Preferences.Instance.Level == 7)
    {
      gameObject.transform.position = level7Position.transform.position;
      gameObject.transform.rotation = level7Position.transform.rotation;
      gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
      level7Objects.SetActive(true);
      leve3Objects.SetActive(false);
    }else if(Preferences.Instance.Level == 8)
    {
        level8Obects.SetActive(true);
        gameObject.transform.position = level8Position.transform.position;
        gameObject.transform.rotation = level8Position.transform.rotation;
        gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
    }
	}
	
	void Update () {
		if(moveSandTexture)
		{
			float speed = Time.time;
		}

		// Only an exact zero gas input hides the particles, so any nonzero value, including a
		// negative one, shows them.
		if( gameObject.GetComponent<RCC_CarControllerV3>().gasInput == 0 )
		{
			SilencerParticles.SetActive(false);
		}
		else
		{
			SilencerParticles.SetActive(true);
		}
	}
	
	public void UnloadLoader()
	{
    if(Preferences.Instance.Level == 6)
    {
      sandParticles.SetActive(true);
    }
   
		// All three tweens run for 3 seconds side by side, but only the trailer's completion
		// continues the sequence; SetUpdate(true) makes that one tween ignore Time.timeScale while
		// the other two follow it.
		objToUnload.transform.DOLocalRotate(new Vector3(0f, 0f, -40f), 3f);
		trailer.transform.DOLocalRotate(new Vector3(0, 90f, -40), 3f).SetUpdate(true).OnComplete( () =>
		{
			StartCoroutine(WaitToEmpty());
		});

		trailerDoor.transform.DOLocalRotate(new Vector3(0, 0, 40), 3f).OnComplete( () =>
		{
		});
	}

	/// <summary>
	/// After a 1.5 second pause in scaled time, the trailer, door and object all rotate back to
	/// zero over 3 seconds. The sand particles go off as the return starts. The level-specific step
	/// runs only when the trailer's return finishes, and does nothing outside levels 6 and 18.
	/// </summary>
	IEnumerator WaitToEmpty()
	{
		yield return new WaitForSeconds(1.5f);
		trailer.transform.DOLocalRotate(new Vector3(0f,90f,0f),3).OnComplete( () => {

      if(Preferences.Instance.Level == 6)
			{
				SwitchToBuildozer();
			}
      else if(Preferences.Instance.Level == 18)
      {
          FindObjectOfType<GameManager>().LevelComplete();
      }
			
		});

		trailerDoor.transform.DOLocalRotate(new Vector3(0, 0, 0), 3f);
		objToUnload.transform.DOLocalRotate(new Vector3(0,0,0),3f);
		sandParticles.SetActive(false);
	}

	/// <summary>
	/// Deactivating this object comes last, so its Update and trigger stop only after the
	/// bulldozer, its controls and the free-look camera have taken over.
	/// </summary>
	public void SwitchToBuildozer()
	{
    missionPanel.SetActive(true);
    panelChild.transform.DOLocalMoveX(0,1).SetEase(Ease.OutBounce);
    FindObjectOfType<MissionAI>().txtStory.text = "Throw the sand on marked area";

		buildozerControlls.SetActive(true);
		loaderControlls.SetActive(false);
    newSands.SetActive(true);
		buildozer.SetActive(true);
		buildozer.transform.position = buldozerPosition.transform.position;
    buildozer.transform.rotation = buldozerPosition.transform.rotation;
    carDriveCamera.SetActive(false);
		freeLookCamera.SetActive(true);
		FindObjectOfType<FreeLookCam>().SetTarget(buildozer.transform);
    gameObject.SetActive(false);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Destination")
		{
      // Level 7 completes here but still falls through to the rest: driving is locked and, because
      // the level is not 3, the unload button is still shown.
      if(Preferences.Instance.Level == 7)
      {
        FindObjectOfType<GameManager>().LevelComplete();

      }
      gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
			if(Preferences.Instance.Level == 3)
			{

        // isLoaded is set by MixtureTank once filling ends; until then, arriving only prompts the
        // player to load.
        if(FindObjectOfType<MixtureTank>().isLoaded)
        {
          FindObjectOfType<GameManager>().LevelComplete();
        }
        else
        {
		    FindObjectOfType<MissionAI>().txtStory.text = "Press load button to load the Loader";
           FindObjectOfType<GameManager>().ShowInstructions();
          	btnLoad.SetActive(true);
            freeLookCamera.GetComponent<FreeLookCam>().m_LookAngle = 180;
			      FindObjectOfType<GameManager>().BlinkingScreen();

        }

				
			}
			else
			{
				btnUnload.SetActive(true);
			}
		}
	}




}
