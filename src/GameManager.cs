/*
 * Runs a level's UI flow: panels for play, pause, level complete and game over, scene loads for
 * next, replay and menu, and SDK calls around them. Awake shows a wait panel and, after 3 real
 * seconds, the mission panel; Start freezes time on level 1 until that panel sets timeScale back
 * to 1. LevelComplete and GameOver each act once and block each other, so only one end panel
 * appears. Level progress lives in Preferences.Instance and is checked against
 * LevelManager.Levels.Length.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public GameObject pnLevelComplete;
    public GameObject pnGamePlay;
    public GameObject pnGameOver;
    public GameObject pnPause;
    public GameObject nextButton;
    public GameObject pnPleaseWait;
    public GameObject pnHelp;
    public GameObject btnReplay;
    public GameObject pnMission;
    public GameObject missionChild;

    public LevelManager levelManager;

    public GameObject freakPanels;

    private bool isCompleted = false;
    private bool isOver = false;
    public GameObject reversButton;
    public AudioClip buttonClick;
    public AudioClip levelCompletSound;
    private AudioSource audioSource;
    public GameObject leftRight;

    // Use this for initialization
    void Start ()
	{

        // Needs a scene object named "GameManager" with an AudioSource; every button handler plays
        // its click through it.
        audioSource = GameObject.Find("GameManager").GetComponent<AudioSource>();



        if (Preferences.Instance.Level == 1)
        {
            // On level 1 the game stays frozen until ShowInstructions sets timeScale to 1 after
            // the 3 s intro.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        AudioListener.pause = false;
		if (!levelManager)
		{
			levelManager = FindObjectOfType<LevelManager> ();
		}
		
		Invoke ("PlacingButton", 2);
        ZalrefenSdk.Instance.LogEvent("Game Play", "Play", "Played", 1);
        ZalrefenSdk.Instance.LogScreen("Level : " + Preferences.Instance.Level);
        ZalrefenSdk.Instance.HideBanner();
    }

	void Awake()
	{
		pnPleaseWait.SetActive(true);

        // The scale tween serves as a 3 s timer; SetUpdate(true) makes it run on unscaled time, so
        // it still completes while Start holds timeScale at 0.
        reversButton.transform.DOScale(1f, 3f).OnComplete(() =>
        {
            ShowInstructions();
            pnPleaseWait.SetActive(false);
        }).SetUpdate(true);

        ZalrefenSdk.Instance.ShowSequence(1);
        ZalrefenSdk.Instance.HideNative();
    }

	public void BlinkingScreen()
	{
		pnPleaseWait.SetActive (true);
		pnPleaseWait.GetComponent<Image>().DOColor(new Color(0,0,0,0),0);
		// Fades the overlay from clear to opaque black and back, 0.5 s each way, then hides it.
		pnPleaseWait.GetComponent<Image>().DOColor(new Color(0,0,0,1),.5f).OnComplete(()=>
			{
				pnPleaseWait.GetComponent<Image>().DOColor(new Color(0,0,0,0),.5f).OnComplete(()=>
					{
						pnPleaseWait.SetActive (false);
						pnPleaseWait.GetComponent<Image>().DOColor(new Color(0,0,0,0),1f).OnComplete (()=>{
						});
					});
			});
	}

	void PlacingButton()
	{
		leftRight.SetActive(true);
	}

	public void ShowInstructions()
	{
        Time.timeScale = 1;

        pnMission.SetActive (true);
		// Uses unscaled update like the intro timer, so the slide-in plays whatever timeScale is.
		missionChild.transform.DOLocalMoveX (0, 1).SetEase (Ease.OutBounce).SetUpdate(true);
	}

	public void btn_Next()
	{
        audioSource.PlayOneShot(buttonClick);
        // The level advances only while below the level count, so Next on the last level reloads
        // that same level.
        if (Preferences.Instance.Level < levelManager.Levels.Length) {
			Preferences.Instance.Level++;
		}
		pnPleaseWait.SetActive (true);
		Application.LoadLevel ("LoadingScene");
	}
	
	public void btn_MainMenu()
	{
        audioSource.PlayOneShot(buttonClick);
        // WaitForSeconds in lateMenuGo runs on scaled time, so timeScale must be 1 first or, when
        // called from the pause panel, the menu would never load.
        Time.timeScale = 1;
        StartCoroutine (lateMenuGo());
        ZalrefenSdk.Instance.HideBanner();
    }

    IEnumerator lateMenuGo()
    {
        pnPleaseWait.SetActive(true);
        yield return new WaitForSeconds(.5f);
        Application.LoadLevel("MainMenu");
    }
	public void btn_Replay()
	{
        audioSource.PlayOneShot(buttonClick);
        pnPleaseWait.SetActive (true);
		Application.LoadLevel ("LoadingScene");
	}

	public void btn_pause()
	{
        audioSource.PlayOneShot(buttonClick);
        Time.timeScale = 0;
        pnGamePlay.SetActive (false);
		pnPause.SetActive (true);
        freakPanels.SetActive (false);
        ZalrefenSdk.Instance.ShowBanner();
        ZalrefenSdk.Instance.ShowSequence(2);
    }
	
	public void btn_resume()
	{
        audioSource.PlayOneShot(buttonClick);
        Time.timeScale = 1;
		pnGamePlay.SetActive (true);
		pnPause.SetActive (false);
        freakPanels.SetActive (true);
        ZalrefenSdk.Instance.HideBanner();
    }

    public void btn_moreFun()
    {
        audioSource.PlayOneShot(buttonClick);
        Application.OpenURL (ZalrefenSdk.Instance.MoreFunURL ());
	}

	public void GameOver()
	{
		// The first call sets isOver and later calls return; if the level was already completed it
		// also stops here, so no game-over panel follows a win.
		if (!isOver)
			isOver = true;
		else
			return;
		
		Debug.Log ("Game Over Fun");
		if (isCompleted)
			return;

		StartCoroutine (waitGameOver ());
	}

	public void LevelComplete()
	{
		if (!isCompleted)
			isCompleted = true;
		else
			return;
		Debug.Log ("Level Complete Fun");
		// Mirrors GameOver: a level already lost does not open the complete panel.
		if (isOver)
			return;

        StartCoroutine (waitlevelComplete ());

	}

	IEnumerator waitlevelComplete()
	{
		// A scaled 3 s delay before the complete panel appears.
		yield return new WaitForSeconds (3);

        audioSource.volume = 1;
        audioSource.PlayOneShot(levelCompletSound);
        freakPanels.SetActive (false);
		pnGamePlay.SetActive (false);
		pnLevelComplete.SetActive (true);
        if (Preferences.Instance.Level>=levelManager.Levels.Length)
        {
            nextButton.SetActive(false);
        }
        // Unlocks one more level only when the cleared level is the highest unlocked and more
        // remain; e.g. with 12 levels, clearing level 5 while LevelUnlock is 5 makes it 6, while
        // replaying level 3 changes nothing.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < levelManager.Levels.Length)
        {
			Preferences.Instance.LevelUnlock+=1;
			ZalrefenSdk.Instance.LogEvent ("Unlock Level", "Level : " + Preferences.Instance.Level, "Unlocked", 1);
		}
        ZalrefenSdk.Instance.ShowSequence(2);
        ZalrefenSdk.Instance.ShowBanner();
    }

	IEnumerator waitGameOver()
	{
        // The game-over panel shows at once; only the SDK calls wait the 2 s.
        freakPanels.SetActive (false);
        pnGameOver.SetActive (true);
        pnGamePlay.SetActive (false);
        yield return new WaitForSeconds (2);

        ZalrefenSdk.Instance.ShowSequence(2);
        ZalrefenSdk.Instance.ShowBanner();
    }
}
