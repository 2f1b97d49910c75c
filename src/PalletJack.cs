/*
 * Runs a pallet jack whose lifter is raised and lowered while UI buttons are held. It shows
 * exhaust particles only while there is gas input. A collision with a PickAble object marks it as
 * the load. Raising the lifter to the top parents the load to the jack and removes its Rigidbody.
 * Lowering it gives the Rigidbody back and releases the load, and reaching the bottom sets placed.
 * Entering the Final trigger after placed ends the level. Trigger names also reveal boxes, and two
 * tweened buttons move movUpObject.
 */
using DG.Tweening;
using UnityEngine;

public class PalletJack : MonoBehaviour
{
    public float moveSpeed = 1f;
    public GameObject lifter,mainCamera;
    bool moveUp, moveDown;
    GameObject myObject;
    public bool picked;
    public GameObject SilencerParticles;
    public GameObject rainParitcles;
    int randomNumber;
    bool placed;
    public bool moveDo;
    public GameObject movUpObject, box,level19box;
    public GameObject btnUp,btnDown;
    void Start() {
        randomNumber = Random.Range(0, 4);
        print("Random Number: " + randomNumber);
        if (randomNumber == 3)
        {
            rainParitcles.SetActive(true);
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

    private void FixedUpdate()
    {
        if (moveUp)
        {
            // At the top the load is attached, and the return skips the moveDown block for this
            // step too.
            if (lifter.transform.localPosition.y >= 1.6f)
            {
                if (myObject)
                {
                    myObject.transform.parent = gameObject.transform;
                    // With its Rigidbody gone, the load stops simulating and rides along as a
                    // child of the jack.
                    Destroy(myObject.GetComponent<Rigidbody>());
                    picked = true;
                }
                return;
            }
            lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
        }
        if (moveDown)
        {
            // The load is released as soon as the lifter drops below 1.5, well above the -0.75
            // floor where placed is set.
            if (lifter.transform.localPosition.y < 1.5f)
            {
                if (myObject)
                {
                    myObject.AddComponent<Rigidbody>();
                    myObject.transform.parent = null;
                    picked = false;
                    myObject = null;
                }
            }
            if (lifter.transform.localPosition.y <= -0.75f)
            {
                placed = true;
                return;
            }
            lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
        }
    }
    public void UpPointerDown()
    {
        moveUp = true;
        print("Doin work" + moveUp);
    }
    public void UpPointerUp()
    {
        moveUp = false;
        print("Doin work" + moveUp);

    }
    public void DownPointerDown()
    {
        moveDown = true;
    }
    public void DownPointerUp()
    {
        moveDown = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Box")
        {
            Destroy(other.gameObject);
            btnUp.SetActive(true);

        }
        if (other.gameObject.name == "Base")
        {
            // The Base object is renamed, so its name no longer matches here and later entries do
            // nothing.
            other.gameObject.name = "MyObject";
            if (Preferences.Instance.Level == 19)
            {
                level19box.SetActive(true);
            }
            box.SetActive(true);
            moveDo = true;

        }
        if (other.gameObject.name == "Final")
        {
            if (placed)
            {
                FindObjectOfType<GameManager>().LevelComplete();

            }
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "PickAble")
        {
            if (!picked)
            {
                // The child is hidden once this object is taken as the load.
                if (other.gameObject.transform.GetChild(0))
                {
                    myObject = other.gameObject;
                    other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }

    public void MoveBaseUp()
    {
        btnUp.SetActive(false);
        btnDown.SetActive(true);
        // Tweens movUpObject to local Y 0.16 over 10 seconds and swaps which button is shown.
        movUpObject.transform.DOLocalMoveY(0.16f, 10f).OnComplete(() =>
        { });
    }
    public void MoveBaseDown()
    {
        btnUp.SetActive(true);
        btnDown.SetActive(false);
        // The nested 3-second tween targets the same -14.07, so after the first 10 seconds it only
        // holds the position.
        movUpObject.transform.DOLocalMoveY(-14.07f, 10f).OnComplete(() =>
        {
            movUpObject.transform.DOLocalMoveY(-14.07f, 3f).OnComplete(() =>
            {


            });
        });
    }
}
