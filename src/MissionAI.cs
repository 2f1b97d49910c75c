/*
 * Sets up the scene for one of twelve missions chosen by the mission field. Start switches on that
 * value: each case activates the mission's vehicle and its control panels, moves the vehicle to
 * playerPosition, points the FreeLookCam at the vehicle or at the fixed cameraPosition, sets the
 * wall-clip distance and writes the matching missions entry into txtStory. StartMission is the
 * start button handler that closes the briefing panel and resumes time. Loader and MixtureTank
 * later overwrite txtStory with new instructions.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class MissionAI : MonoBehaviour {
	/// <summary>
	/// A value with no case in Start configures nothing and leaves the story text unchanged.
	/// </summary>
	public Mission mission;
	[Header("Vehcles")]
	public GameObject Excuator;
	public GameObject PalletJack;
	public GameObject Loader;
	public GameObject Crane;
	public GameObject sCranHook;
	public GameObject RoadRoller;
	public GameObject mobileCran;
	public GameObject Mixture;
	public GameObject roadCreator;
	public GameObject truck;
    public GameObject buildozer;

	[Header("Vehcle Freaks")]
	public GameObject excvatorFreak;
	public GameObject staticCranFreak;
	public GameObject mobileCranFreak;

	[Header("UI Vehcle Controlls")]
        public GameObject palletJackControlls;
        public GameObject loaderControlls;
        public GameObject cranControlls;
        public GameObject mCranControlls;
        public GameObject mixtureControlls;
        public GameObject vihcleControlls;
        public GameObject roadCreatorControlls;
        public GameObject driveControlls;
        public GameObject buildozerControlls;
    	public GameObject characterCar;
    [Header("Story Settings")]
    	public Text txtStory;
    	public GameObject missionPanel;
    	public GameObject panelChild;
    [Header("Cameras Settings")]
    	public GameObject freeRegCamera;
    	public GameObject playerCamera;
    	public Transform cameraPosition;
    [Header("Positions")]
    	public Transform playerPosition;
    int taskToDo;
    /// <summary>
    /// Entry i belongs to Mission(i+1) in Start, for indexes 0 to 11; inserting or reordering lines
    /// shifts the text of every later mission.
    /// </summary>
    string[] missions = new string[] {
		"Welcome! Get into your car"
		,"Bulldoze the area"
		,"Load mixer from filler into loader, drive back"
		,"Load mixer from loader into concrete mixer"
        ,"Flatten the marked area"
        ,"Place pillars at marked area"
        ,"Load the wall parts into the truck"
        ,"Pick walls and place them on the highlighted area"
        ,"Pick roof parts and place them on the highlighted area"
        ,"Make dome to enhance the beauty of President House"
		,"Clean road"
        ,"Cut the unnecessary grass and grow tress"
        };
	
	void Start () {
		switch(mission)
		{
			// This is the only mission that follows the character car with the RCC camera; it
			// switches on no free-look rig and no vehicle.
			case Mission.Mission1:
				playerCamera.GetComponent<RCC_Camera>().playerCar = characterCar.transform;
				txtStory.text = missions[0];
				break;
			case Mission.Mission2:

		        buildozer.SetActive(true);
				buildozerControlls.SetActive(true);
				driveControlls.SetActive(true);
				buildozer.transform.position = playerPosition.transform.position;
				buildozer.transform.rotation = playerPosition.transform.rotation;
				Crane.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(buildozer.transform);
				
				txtStory.text = missions[1];

				break;
			case Mission.Mission3:

				driveControlls.SetActive(true);
				Loader.SetActive(true);
				Loader.transform.position = playerPosition.transform.position;
				Loader.transform.rotation = playerPosition.transform.rotation;
				loaderControlls.SetActive(true);
				freeRegCamera.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(Loader.transform);
				// closestDistance is the nearest the wall-clip script lets the camera come to its
				// target. The cases use 10 for Mission3, Mission4 and Mission12, 20 for Mission7
				// and Mission11, 90 for Mission6, 8 and 9, and 100 for Mission10. Mission2 and
				// Mission5 keep whatever the rig already had.
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 10;
				txtStory.text = missions[2];
				
				break;
			case Mission.Mission4:

				// The Loader and Mixture are only switched on here; the player drives the
				// Excuator, and only the shared drive controls are enabled.
				Loader.SetActive(true);
				Mixture.SetActive(true);
				driveControlls.SetActive(true);

				Excuator.SetActive(true);
				excvatorFreak.SetActive(true);
				Excuator.transform.position = playerPosition.transform.position;
				Excuator.transform.rotation = playerPosition.transform.rotation;

				
				
				freeRegCamera.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(Excuator.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 10;
				txtStory.text = missions[3];
				
				break;
			case Mission.Mission5:

				driveControlls.SetActive(true);
				RoadRoller.SetActive(true);
				RoadRoller.transform.position = playerPosition.transform.position;
				RoadRoller.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(RoadRoller.transform);
				txtStory.text = missions[4];
					
				break;
			case Mission.Mission6:

			
				// Crane missions aim the camera at the fixed cameraPosition instead of the crane,
				// and give it the widest wall-clip distances.
				Crane.SetActive(true);
				cranControlls.SetActive(true);
				Crane.transform.position = playerPosition.transform.position;
				Crane.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);

				staticCranFreak.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(cameraPosition.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 90;
				txtStory.text = missions[5];
				
				break;
			case Mission.Mission7:
				Loader.SetActive(true);
				mobileCran.SetActive(true);
				driveControlls.SetActive(true);
				mCranControlls.SetActive(true);
				mobileCranFreak.SetActive(true);
				mobileCran.transform.position = playerPosition.transform.position;
				mobileCran.transform.rotation = playerPosition.transform.rotation;
				
				freeRegCamera.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(cameraPosition.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 20;
				txtStory.text = missions[6];
				break;
			case Mission.Mission8:
				// A zero-duration DOScale sets a uniform scale of 3.9 through a tween; Mission9
				// does the same after targeting, and Mission10 uses 8.
				Crane.transform.DOScale(3.9f,0 );
				Crane.SetActive(true);
				cranControlls.SetActive(true);
				Crane.transform.position = playerPosition.transform.position;
				Crane.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);
				
				
				staticCranFreak.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(cameraPosition.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 90;
				txtStory.text = missions[7];
				break;
            case Mission.Mission9:

                Crane.SetActive(true);
				cranControlls.SetActive(true);
				Crane.transform.position = playerPosition.transform.position;
				Crane.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);

				staticCranFreak.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(cameraPosition.transform);
				Crane.transform.DOScale(3.9f,0 );
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 90;
				txtStory.text = missions[8];
                break;
            case Mission.Mission10:
                 Crane.SetActive(true);
				cranControlls.SetActive(true);
				Crane.transform.position = playerPosition.transform.position;
				Crane.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);

				staticCranFreak.SetActive(true);
				FindObjectOfType<FreeLookCam>().SetTarget(cameraPosition.transform);
				Crane.transform.DOScale(8,0 );
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 100;
				txtStory.text = missions[9];
                break;
            case Mission.Mission11:
                driveControlls.SetActive(true);
				roadCreator.SetActive(true);
				roadCreator.transform.position = playerPosition.transform.position;
				roadCreator.transform.rotation = playerPosition.transform.rotation;
				freeRegCamera.SetActive(true);

				// Besides being retargeted, the free-look rig itself is snapped to cameraPosition,
				// which only this mission does.
				freeRegCamera.transform.position = cameraPosition.transform.position;
				freeRegCamera.transform.rotation = cameraPosition.transform.rotation;
				
				FindObjectOfType<FreeLookCam>().SetTarget(roadCreator.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 20;
				txtStory.text = missions[10];
				break;
            case Mission.Mission12:
                // Unlike Mission11, this case does not activate freeRegCamera. FindObjectOfType
                // only returns active objects, so the rig must already be active in the scene.
                driveControlls.SetActive(true);
				roadCreator.SetActive(true);
				roadCreator.transform.position = playerPosition.transform.position;
				roadCreator.transform.rotation = playerPosition.transform.rotation;
				
				FindObjectOfType<FreeLookCam>().SetTarget(roadCreator.transform);
				FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 10;
				txtStory.text = missions[11];
                break;
		}

		
	}

    public AudioClip buttonSound;
    public AudioSource audioSource;
	/// <summary>
	/// Time.timeScale is set back to 1 before the slide so the 0.5 second tween and gameplay run at
	/// normal speed. The panel is deactivated only when the slide to x = -1601 ends, while
	/// freakPanels appear at once.
	/// </summary>
	public void StartMission()
	{
        audioSource.PlayOneShot(buttonSound);

		Time.timeScale = 1;
        
    panelChild.transform.DOLocalMoveX(-1601,0.5f).OnComplete(()=> {
				missionPanel.SetActive(false);
    });

    FindObjectOfType<GameManager>().freakPanels.SetActive(true);

	}


}
