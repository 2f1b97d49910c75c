/*
 * Runs up to three endless DOTween loops, each chosen in Start by its flag: a material blink on
 * blinkObject, a scale pulse on animateArea and a rise-and-reset on animateObject. Each loop
 * restarts itself from the completion callback of its last tween, so it runs for as long as the
 * object lives.
 */
using DG.Tweening;
using UnityEngine;

public class AnimatObjects : MonoBehaviour {

    public MeshRenderer blinkObject;
    public Material mat1;
    public Material mat2;

    public float zValue =0.2f;
    public float yValue =1f;
    public float xValue =1f;
    public float animateValue =0.8f;
    [Header("Only use for animate Area")]
    public bool animatpointingArea;
    public GameObject anayEmptyGameObject;
    public GameObject animateArea;

    [Header("Animate Object up and down")]
    public bool objectToAnimate;
    public GameObject animateObject;

    [Header("Only use for blinking objects")]
    public bool blinking = true;
    // Use this for initialization
    void Start () {
        if (blinking)
        {
            ChangeMaterial();
        }
        if (animatpointingArea)
        {
            PointingArea();
        }
        if (objectToAnimate)
        {
            AnimateUpDown();
        }
    }

    void ChangeMaterial()
    {
        // Both scale tweens target the same vector, so after the first one they change nothing and
        // act only as 0.2 s timers: swap to mat2, wait 0.2 s, swap back to mat1, repeat.
        blinkObject.transform.DOScale(new Vector3(xValue,yValue,zValue), .2f).OnComplete(() =>
            {
                blinkObject.material = mat2;
                blinkObject.transform.DOScale(new Vector3(xValue, yValue, zValue), .2f).OnComplete(() =>
                {
                    blinkObject.material = mat1;
                    ChangeMaterial();
                });
            });
    }

    void PointingArea()
    {
        animateArea.transform.DOScale(1, .2f).OnComplete(() =>
        {
            // Pulses between full size and animateValue, e.g. 1 → 0.8 → 1 with the default, 0.4 s
            // per cycle.
            animateArea.transform.DOScale(animateValue, .2f).OnComplete(() =>
            {
                PointingArea();
            });
        });
    }

    void AnimateUpDown()
    {
        animateObject.transform.DOLocalMoveY(.44f, 1.5f).OnComplete(() =>
            {
                // A zero-length tween snaps back to local y 0, so the object rises over 1.5 s and
                // then jumps straight down.
                animateObject.transform.DOLocalMoveY(0,0).OnComplete(() =>
                    {
                        AnimateUpDown();
                    });
            });
    }
}
