/*
 * Runs the level-select menu: Start enables the buttons up to Preferences.Instance.LevelUnlock and
 * shows a lock on the rest, and a level button stores the chosen number and loads the loading
 * scene. Next and Previous slide levelPart by one segment with iTween, while count tracks the page
 * from 1 to 3 and decides which arrows stay usable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{


    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;
    public GameObject mainMenu;
    public GameObject levelSelection;
    public Button[] levels;
    public Sprite lockSprite;
    public Sprite comingSoonSprite;

    [Header("Multiple lock sprites")]
    public bool multipleLocks;
    public Sprite[] multipleLockSprite;

    public Button next;
    public Button previous;
    public GameObject levelPart;
    float segment;
    float sSegment;

    int count = 1;
    float xInitial = 2170f;

    // Use this for initialization
    void Start()
    {
        // The slide step is derived from levelPart's starting x, so the layout's starting position
        // sets how far each page moves.
        segment = levelPart.transform.position.x / 0.99f;
        sSegment = levelPart.transform.position.x / 6.25f;

        srcBtnClick = gameObject.AddComponent<AudioSource>();
        // Reset so that WaitInNextPre's scaled delay still finishes when arriving from a paused
        // game.
        Time.timeScale = 1;
        for (int i = 0; i < levels.Length; i++)
		{
            // Button i stands for level i + 1; e.g. LevelUnlock 3 enables indices 0, 1 and 2. Each
            // button needs children named "number" and "Lock".
            if (i <= Preferences.Instance.LevelUnlock - 1)
            {
                levels[i].enabled = true;
                levels[i].gameObject.transform.FindChild("number").gameObject.SetActive(true);
                levels[i].gameObject.transform.FindChild("Lock").gameObject.SetActive(false);

            }
            else
            {
                levels[i].enabled = false;
                levels[i].gameObject.transform.FindChild("number").gameObject.SetActive(false);
                levels[i].gameObject.transform.FindChild("Lock").gameObject.SetActive(true);

            }

        }

    }

    public void btn_back()
    {
        PlaySound();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);
    }

    public void btnSelectLevel(int levelNum)
    {
        PlaySound();
        startDialog();
     
            Preferences.Instance.Level = levelNum;
            Application.LoadLevel("LoadingScene");
   
    }

    #region Buttons Movement

      public void BtnNext()
	{
		NextPre();
		iTween.MoveBy(levelPart, iTween.Hash("x", -segment, "linear", "easeInOutExpo", "time", 2f));
		count++;
		next.enabled = false;
		// On reaching page 3, Next stays disabled because no coroutine re-enables it; on other
		// pages both arrows come back after 2 s, once the move has ended.
		if (count != 3)
			StartCoroutine (WaitInNextPre());
	}

	public void BtnPrevious()
	{
		NextPre();
		iTween.MoveBy(levelPart, iTween.Hash("x", segment, "linear", "easeInOutExpo", "time", 1.8f));
		count--;
		previous.enabled = false;
		if (count != 1)
			StartCoroutine (WaitInNextPre());
	}



	void NextPre()
	{
		// Reads count before it changes: e.g. pressing Previous on page 2 enables Next for the way
		// back, then BtnPrevious disables Previous at page 1 for good.
		if (count > 2)
			next.enabled = false;
		else
			next.enabled = true;

		if (count < 2)
			previous.enabled = false;
		else
			previous.enabled = true;

	}

	IEnumerator WaitInNextPre()
	{
		yield return new WaitForSeconds (2);
		next.enabled = true;
		previous.enabled = true;
	}


    #endregion
    #region loading

    public static void startDialog()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

	public void PlaySound()
	{
        // Needs a MainMenuUI in the scene; the click sound plays through it.
        FindObjectOfType<MainMenuUI>().PlaySound ();
	}
	#endregion
	


}
