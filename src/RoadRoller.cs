/*
 * Counts the PickAble objects at start, then sinks and destroys each object named Stone that the
 * roller touches. It acts on both collisions and trigger entries. Only trigger entries advance the
 * progress bar, which is shown on level 5. The level completes when the count of remaining objects
 * reaches zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RoadRoller : MonoBehaviour
{
    int count;
    public GameObject rainParitcles;
    int randomNumber;
    public Text progressCount;
    public Image fillImage;
    public GameObject progressBar;
    int totalObjects;
    float percentage;
    int currCount;
    bool isReached = true;

    // Start is called before the first frame update
    void Start()
    {
        if (Preferences.Instance.Level == 5)
        {
            progressBar.SetActive(true);
        }
        randomNumber = Random.Range(0, 4);
        if (randomNumber == 3)
        {
            rainParitcles.SetActive(true);
        }
        // count is taken from PickAble tags but is lowered only by Stone names, so completion
        // depends on these matching.
        count = GameObject.FindGameObjectsWithTag("PickAble").Length;

        currCount = totalObjects;
        totalObjects = GameObject.FindGameObjectsWithTag("PickAble").Length;
        // At the first Start currCount is 0, so this integer division gives 0 and the bar starts
        // empty.
        percentage = currCount / totalObjects;
        progressCount.text = percentage + "%";
        fillImage.fillAmount = percentage / 100;
    }
    public void ProgressBar()
    {
        currCount++;
        percentage = (float)currCount / totalObjects * 100;
        progressCount.text = percentage.ToString();
        fillImage.DOFillAmount(percentage / 100, 2).OnUpdate(() =>
        {

            progressCount.text = (int)(fillImage.fillAmount * 100) + "%";
        }).WaitForCompletion();
    }
    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.name == "Stone")
        {
            // Turning off the collider stops one stone from being counted twice while it sinks.
            other.gameObject.GetComponent<MeshCollider>().enabled = false;
            count--;
            // DOLocalMoveY moves the stone to local Y -20.71 over 1 second, not by that amount;
            // the completion check runs only after it is destroyed.
            other.transform.DOLocalMoveY(-20.71f, 1f).OnComplete(() =>
            {
                Destroy(other.gameObject);
                if (count <= 0)
                {
                    FindObjectOfType<GameManager>().LevelComplete();
                }
            });
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Stone")
        {
            ProgressBar();
            other.gameObject.GetComponent<MeshCollider>().enabled = false;
            count--;
            other.transform.DOLocalMoveY(-20.71f, 1f).OnComplete(() =>
            {
                Destroy(other.gameObject);
                if (count <= 0)
                {
                    FindObjectOfType<GameManager>().LevelComplete();
                }
            });
        }
    }
}
