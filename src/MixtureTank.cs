/*
 * Fills the loader from the tank when FillLaoder is called. After btnReplay scales to 1 over 0.6
 * seconds, loaderFilling grows while mixer shrinks over 5 seconds. Only the end of the mixer tween
 * hides the load UI, re-enables driving, updates the story and sets isLoaded, which Loader checks
 * in level 3. Disabling the BoxCollider then prevents a second fill.
 */
using UnityEngine;
using DG.Tweening;

public class MixtureTank : MonoBehaviour {

	public GameObject mixerParticles;
	public GameObject mixer;
	public GameObject loaderFilling;
	public bool isLoaded;
  public GameObject arrows;
  public GameObject backArrow;
  public GameObject btnLoad;
  GameObject resizeObj;

  void Start()
  {
    resizeObj = FindObjectOfType<GameManager>().btnReplay;
  }
	public void FillLaoder()
	{
    mixerParticles.SetActive(true);
    resizeObj.transform.DOScale(1,0.6f).OnComplete(() => {
		loaderFilling.transform.DOScaleY(1.690184f,5f);
		mixer.transform.DOScaleY(0.1f,5f).OnComplete( () =>
		{
      btnLoad.SetActive(false);
      backArrow.SetActive(false);
      mixer.SetActive(false);
      mixerParticles.SetActive(false);
      FindObjectOfType<LevelManager>().ResetButtonsPositions();
      FindObjectOfType<RCC_CarControllerV3>().canControl = true;
      FindObjectOfType<MissionAI>().txtStory.text = "Drive loader and park at the marked area";
      FindObjectOfType<GameManager>().ShowInstructions();
      arrows.SetActive(true);
			isLoaded = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
		});
  });
	}
	
}
