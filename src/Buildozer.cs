/*
 * Drives a clearing machine: StartWork and StopWork rotate the front part and set or clear
 * isStart, and DestroyTree and DestroyStone remove an object only while isStart is set. Each
 * removal lowers a count taken from the "PickAble" tag in Start, and when that count reaches zero,
 * GameManager.LevelComplete is called.
 */
using DG.Tweening;
using UnityEngine;

public class Buildozer : MonoBehaviour {

	public GameObject front;
	public GameObject treeDestroyParticles;
	public GameObject stoneDestroyParticles;

    public GameObject startButton;
    public GameObject rainParitcles;
    private int randomNumber;

	private bool isStart;
	private int objCount;
    // Use this for initialization
    void Start () {
        // The int overload of Random.Range excludes its upper bound, so the value is 0 to 3 and
        // rain appears in about one start out of four.
        randomNumber = Random.Range(0, 4);
        print("Random Number: " + randomNumber);
        if (randomNumber==3)
        {
            rainParitcles.SetActive(true);
        }
	    objCount = GameObject.FindGameObjectsWithTag("PickAble").Length;
        // Pulses the start button 1 → 0.8 → 1 over 0.6 s, repeated every 3 s.
        InvokeRepeating("AnimateButton", 0, 3);
	}

    void AnimateButton()
    {
        startButton.transform.DOScale(1, .2f).OnComplete(()=>
            {
                startButton.transform.DOScale(.8f, .2f).OnComplete(()=>
                    {
                        startButton.transform.DOScale(1,.2f);
                    });
            });
    }
    public void StartWork()
    {
        isStart = true;
        front.transform.DOLocalRotate(new Vector3(11f, 1.282f, 0),2f);
    }

    public void StopWork()
    {
        isStart = false;
        front.transform.DOLocalRotate(new Vector3(-54.263f, 0, 0),2f);
    }

    void OnCollisionEnter(Collision other)
    {
    }

    public void DestroyTree(GameObject other)
    {
        if (isStart)
        {
            Destroy(Instantiate(treeDestroyParticles, other.transform.position, Quaternion.identity), 1);
            DestroyTreeOrStone(other.gameObject);
        }             
    }

    public void DestroyStone(GameObject other)
    {
        if (isStart)
        {
            // The particles spawn at the first child's position, so a stone needs at least one
            // child transform.
            Destroy(Instantiate(stoneDestroyParticles, other.gameObject.transform.GetChild(0).transform.position, Quaternion.identity), 1);
			DestroyTreeOrStone(other.gameObject);
        }
    }
	void DestroyTreeOrStone(GameObject other)
	{
		
			// The collider goes off at once while the object lingers for 0.2 s, so it takes no
			// more collisions in that window; the object needs a CapsuleCollider.
			other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
            Destroy(other.gameObject, .2f);
			objCount--;
			if (objCount <= 0)
			{
				FindObjectOfType<GameManager>().LevelComplete();
			}

	}
}
