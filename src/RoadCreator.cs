/*
 * Runs a vehicle with a spinning part that clears PickAble objects it drives through. On level 12
 * it clears any PickAble object with grass particles. On level 11 it clears only those named Quad,
 * with dust particles. Each clear goes through ProgressBar, which turns the cleared count into a
 * percentage and tweens the UI fill. At 80% level 11 completes. Level 12 instead swaps to a fixed
 * camera, moves the vehicle to the origin and completes 40 seconds later. RotatingCamera chains
 * seven 5-second camera tweens through the position objects before completing.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoadCreator : MonoBehaviour
{
    public GameObject leftRigh;
    public GameObject rainParitcles;
    int randomNumber;
    public GameObject grassParticles, dustParticles;
    int count;
    public bool isCleaner;
    public GameObject rotatingPart;
    public GameObject progressBar;

    public Text progressCount;
    public Image fillImage;

    int totalObjects;
    float percentage;
    int currCount;
    [Header("For Animating Camera")]
    public GameObject myCamera;
    public GameObject freeRigCamera, position1, poistion2, position21, position3, position4, position41, position5, allControlls;
    public GameObject middlePart;
    public GameObject animObject;
    public GameObject grass;
    // Start is called before the first frame update
    void Start()
    {
        // The progress bar is shown only on levels 11 and 12.
        if (Preferences.Instance.Level == 11 || Preferences.Instance.Level == 12)
        {
            progressBar.SetActive(true);
        }
        count = GameObject.FindGameObjectsWithTag("PickAble").Length;

        randomNumber = Random.Range(0, 4);
        if (randomNumber == 3)
        {
            rainParitcles.SetActive(true);
        }
        if (Preferences.Instance.Level == 5)
        {
            leftRigh.SetActive(false);
        }

        // totalObjects still holds its earlier value here, 0 on the first Start, so currCount
        // starts at 0.
        currCount = totalObjects;
        totalObjects = GameObject.FindGameObjectsWithTag("PickAble").Length;
        // This is integer division, so 0 divided by the object count gives 0 and the bar starts
        // empty.
        percentage = currCount / totalObjects;
        progressCount.text = percentage + "%";
        fillImage.fillAmount = percentage / 100;
    }
    public void ProgressBar()
    {
        currCount++;
        // Casting to float keeps the fraction: with 20 objects, each clear adds 5, so the 16th
        // clear reaches 80.
        percentage = (float)currCount / totalObjects * 100;
        progressCount.text = percentage.ToString();
        // The fill tweens over 2 seconds, and the label is rewritten from the live fill on every
        // update, as a whole percent.
        fillImage.DOFillAmount(percentage / 100, 2).OnUpdate(() =>
        {
            progressCount.text = (int)(fillImage.fillAmount * 100) + "%";
            // This check sits inside the tween's update callback, so it runs as the fill animates
            // rather than once per clear.
            if (percentage >= 80)
            {
                if (Preferences.Instance.Level == 11)
                {
                    FindObjectOfType<GameManager>().LevelComplete();
                }
                else if (Preferences.Instance.Level == 12)
                {
                    grass.SetActive(false);
                    animObject.SetActive(false);
                    middlePart.SetActive(true);
                    freeRigCamera.SetActive(false);
                    myCamera.SetActive(true);
                    allControlls.SetActive(false);
                    // The vehicle is moved to the world origin, and the camera stops following it
                    // once playerCar is cleared.
                    gameObject.transform.position = new Vector3(0, 0, 0);
                    myCamera.GetComponent<RCC_Camera>().playerCar = null;
                    freeRigCamera.SetActive(false);
                    StartCoroutine(WaitToComplet());
                }
            }
        }).WaitForCompletion();
    }
    IEnumerator WaitToComplet()
    {
        yield return new WaitForSeconds(40f);
        FindObjectOfType<GameManager>().LevelComplete();
    }
    private void FixedUpdate()
    {
        // Spins the part at 2000 degrees per second about its own up axis.
        rotatingPart.transform.Rotate(Vector3.up * 2000 * Time.deltaTime);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PickAble")
        {
            if (Preferences.Instance.Level == 12)
            {
                // The spawned particles are destroyed after 5 seconds, and the cleared object is
                // destroyed at once.
                Destroy(Instantiate(grassParticles, other.transform.position, Quaternion.identity), 5);
                Destroy(other.gameObject);
                count--;
                ProgressBar();
            }
        }
        // A Quad tagged PickAble on level 12 is already handled by the block above; this block
        // acts only on level 11.
        if (other.gameObject.name == "Quad" && other.gameObject.tag == "PickAble")
        {
            if (Preferences.Instance.Level == 11)
            {
                Destroy(Instantiate(dustParticles, other.transform.position, Quaternion.identity), 5);
                // The collider is turned off first so the same quad cannot trigger again before it
                // is destroyed.
                other.gameObject.GetComponent<MeshCollider>().enabled = false;
                ProgressBar();
                Destroy(other.gameObject);
                count--;
            }
        }
    }
    void RotatingCamera()
    {
        grass.SetActive(false);
        animObject.SetActive(false);
        middlePart.SetActive(true);
        freeRigCamera.SetActive(false);
        myCamera.SetActive(true);
        allControlls.SetActive(false);
        gameObject.SetActive(false);
        myCamera.GetComponent<RCC_Camera>().playerCar = null;
        // Each step rotates and moves the camera to the next position object over 5 seconds, and
        // the next step starts from OnComplete, so the whole path takes 35 seconds.
        myCamera.transform.DOLocalRotate(position1.transform.localEulerAngles, 5f);
        myCamera.transform.DOMove(position1.transform.position, 5f).OnComplete(() =>
       {
           myCamera.transform.DOLocalRotate(poistion2.transform.localEulerAngles, 5f);
           myCamera.transform.DOMove(poistion2.transform.position, 5f).OnComplete(() =>
           {
               myCamera.transform.DOLocalRotate(position21.transform.localEulerAngles, 5f);
               myCamera.transform.DOMove(position21.transform.position, 5f).OnComplete(() =>
               {
                   myCamera.transform.DOLocalRotate(position3.transform.localEulerAngles, 5f);
                   myCamera.transform.DOMove(position3.transform.position, 5f).OnComplete(() =>
                   {
                       myCamera.transform.DOLocalRotate(position4.transform.localEulerAngles, 5f);
                       myCamera.transform.DOMove(position4.transform.position, 5f).OnComplete(() =>
                       {
                           myCamera.transform.DOLocalRotate(position41.transform.localEulerAngles, 5f);
                           myCamera.transform.DOMove(position41.transform.position, 5f).OnComplete(() =>
                           {
                               myCamera.transform.DOLocalRotate(position5.transform.localEulerAngles, 5f);
                               myCamera.transform.DOMove(position5.transform.position, 5f).OnComplete(() =>
                               {
                                   FindObjectOfType<GameManager>().LevelComplete();

                               });
                           });
                       });

                   });
               });

           });
       });
    }
}
