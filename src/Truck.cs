/*
 * Sets up a truck per level. On level 2 the free-look camera follows the truck from a start point.
 * On level 3 it follows the hook, and the truck and crane are placed at fixed points. Exhaust
 * particles show while there is gas input. Hitting TrailerPick draws the trailer onto the truck
 * and, once that is done, sets isConnect and shows the mission text. Entering a Box trigger
 * completes level 1 at once, and level 2 only after the trailer is connected.
 */
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.Cameras;

public class Truck : MonoBehaviour
{
    public Transform level2Poistion,level3Posistion,cranPosition,trailPosition;
    public GameObject freeLookCam,RaccCame,trailer,crane,SilencerParticles,hook,missionBriefing,panelChild;
    bool isConnect;
    public GameObject rainParitcles;
    int randomNumber;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range gives 0 to 3, so rain appears in about one start in four.
        randomNumber = Random.Range(0, 4);
        print("Random Number: " + randomNumber);
        if (randomNumber == 3)
        {
            rainParitcles.SetActive(true);
        }
        if (Preferences.Instance.Level == 2)
        {
            freeLookCam.SetActive(true);
            RaccCame.SetActive(false);
            FindObjectOfType<FreeLookCam>().SetTarget(gameObject.transform);
            // Keeps the camera at least 10 units away when pulling in to avoid walls; level 3 uses
            // 20.
            freeLookCam.GetComponent<ProtectCameraFromWallClip>().closestDistance = 10f;
            gameObject.transform.position = level2Poistion.transform.position;
        }
        if(Preferences.Instance.Level == 3)
        {
            freeLookCam.SetActive(true);
            RaccCame.SetActive(false);
            FindObjectOfType<FreeLookCam>().SetTarget(hook.transform);
            freeLookCam.GetComponent<ProtectCameraFromWallClip>().closestDistance = 20f;
            gameObject.transform.position = level3Posistion.transform.position;
            gameObject.transform.rotation = level3Posistion.transform.rotation;
            crane.transform.position = cranPosition.transform.position;
            crane.transform.rotation = cranPosition.transform.rotation;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Box")
        {
            if (Preferences.Instance.Level == 1)
            {
                FindObjectOfType<GameManager>().LevelComplete();
            }
            if (Preferences.Instance.Level == 2)
            {
                if (isConnect)
                {
                    FindObjectOfType<GameManager>().LevelComplete();
                    other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }
    private void Update()
    {
        if (gameObject.GetComponent<RCC_CarControllerV3>().gasInput == 0)
        {
            SilencerParticles.SetActive(false);
        }
        else
        {
            SilencerParticles.SetActive(true);
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "TrailerPick")
        {
            // Drag of 200 holds the truck still while the trailer tweens into place over 2
            // seconds.
            gameObject.GetComponent<Rigidbody>().drag = 200;
            other.transform.DOMove(trailPosition.transform.position, 2f).OnComplete(() =>
             {
                 missionBriefing.SetActive(true);
                 panelChild.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBounce);
                 FindObjectOfType<MissionAI>().txtStory.text = "Drive truck to the checkpoint";
                 isConnect = true;
                 // Drag goes back to 0.05 only when the tween completes, so the truck cannot be
                 // driven off mid-attach.
                 gameObject.GetComponent<Rigidbody>().drag = 0.05f;
             });
            // The trailer is parented to the truck at once, while the tween is still moving it
            // toward trailPosition.
            other.transform.parent = gameObject.transform;
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
